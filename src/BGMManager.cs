/*
 * Keeps one music player alive across scene loads and lets scenes switch tracks, fade out and set
 * mixer volumes. Awake destroys any second copy and marks the remaining one DontDestroyOnLoad.
 * Start then reapplies the four volumes saved in PlayerPrefs. Play picks the clip and its volume
 * from the enum, and FadeOut tweens the AudioSource to silence and calls Stop when it finishes.
 * IsPlayingBGM records the current track, so calling Play again for the same track does nothing.
 */
using UnityEngine;
using UnityEngine.Audio;
using DG.Tweening;

public class BGMManager : MonoBehaviour
{
	//AudioMixerのインスペクター設定項目MasterVolを紐づける
	[SerializeField] private AudioMixer audioMixer;

	//BGMの種類を定義 None:BGM停止
	public enum BGM { None, Title, Staff, Game1 }

	//インスペクターで再生するBGMをセットできるようにAudioClipを取得
	[SerializeField] private AudioClip titleClip;
	[SerializeField] private AudioClip staffClip;
	[SerializeField] private AudioClip game1Clip;

	//BGMを各シーンで呼び出すようにキャッシュに保存
	public BGM IsPlayingBGM { get; private set; }
	private AudioSource _audioSource;
	private bool _isFadeout = false;
	DG.Tweening.Tweener _fadeoutTweener;
		  
	//BGMオブジェクト二重化防止対応
	private void Awake()
	{
		_audioSource = GetComponent<AudioSource>();
		//シーン間にオーディオソースが2つ以上あったら、とれを削除。
		if (FindObjectsOfType<BGMManager>().Length > 1)
		{ Destroy(this.gameObject); }
		else
		{ DontDestroyOnLoad(this.gameObject); }
	}

	//保存していたスライダーの値を取得
	void Start()
	{
		// Each saved value defaults to 1 (full volume) when its key doesn't exist yet, and
		// setVolume writes it straight back to PlayerPrefs under the same name.
		SetMasterVolume(PlayerPrefs.GetFloat("MasterVol", 1));
		SetMusicVolume(PlayerPrefs.GetFloat("MusicVol", 1));
		SetSeVolume(PlayerPrefs.GetFloat("SeVol", 1));
		SetVoiceVolume(PlayerPrefs.GetFloat("VoiceVol", 1));
	}

	// Update is called once per frame
	void Update()
	{
	}

	[SerializeField] float titleVolume = 1.0f;
	[SerializeField] float sfaffVolume = 1.0f;
	[SerializeField] float game1Volume = 1.0f;

	/// <summary>
	/// Nothing reads maxVolume.
	/// </summary>
	float maxVolume = 1.0f;

	//BGMの再生のメソッド
	public void Play(BGM bgm)
	{
		//既に再生中なら何もしない
		if (IsPlayingBGM == bgm) { return; }
		//BGM.Noneなら再生しない
		if (bgm == BGM.None) { return; }
		//フェードアウト中なら完了させる
		_fadeoutTweener?.Complete();
		//再生中のBGMを停止
		_audioSource.volume = 0;
		_audioSource.Stop();
		//再生
		IsPlayingBGM = bgm;
		// BGM.None has already returned above, so one of these three cases always assigns a clip
		// before Play runs.
		switch (bgm)
		{
			case BGM.Game1: _audioSource.clip = game1Clip;
				_audioSource.volume = game1Volume;
				break;
			case BGM.Staff: _audioSource.clip = staffClip;
				_audioSource.volume = sfaffVolume;
				break;
			case BGM.Title: _audioSource.clip = titleClip;
				_audioSource.volume = titleVolume;
				break;
		}
		_audioSource.Play();
	}

	//BGM停止
	public void Stop()
	{
		IsPlayingBGM = BGM.None;
		_audioSource.Stop();
	}

	//BGMフェードアウト
	public void FadeOut(float duration = 1.0f)
	{
		if (_isFadeout)
		{ return; }
		Debug.Log("BGM FadeOut: duration " + duration);
		// The tween handle is kept so that Play can finish a running fade before it switches
		// tracks.
		_fadeoutTweener = _audioSource
			.DOFade(0, duration)
			.SetEase(Ease.Linear)
			.OnStart(() =>
			{
				_isFadeout = true;
			})
			.OnComplete(() =>
			{
				_isFadeout = false;
				_fadeoutTweener = null;
				Stop();
			});
	}

	//設定方式
	//AudioMixer.SetFload(プロパティ名,設定する値)
	//AudioMixer, SetFload : Unity リファレンスマニュアル
	//↑設定できる音量は　0.0001f　〜　1f
	//※0f（0）はエラーが起こるので気をつける

	//https://teratail.com/questions/164900
	//サウンドをスライダーで音量調整をできるようにしたい
	//→○ 0.0001f(音量) ～でスタートして最後に-80をプラスする(簡潔に言うと音無くしてから大きくしていく)
	//(上に言った方法が最善の方法な気がします)
	private void setVolume(string name, float value)
	{
		// Turns a linear 0..1 slider value into decibels. The value is clamped to at least 0.0001
		// so Log10 never sees 0: 1 gives 0 dB, 0.5 gives about -6 dB and 0.0001 gives -80 dB.
		// PlayerPrefs stores the raw linear value, not the dB.
		audioMixer.SetFloat(name, Mathf.Clamp((20 * Mathf.Log10(Mathf.Clamp(value, 0.0001f, 1f))), -80, 0));
		PlayerPrefs.SetFloat(name, value);
	}
	//保存先(関数)
	public void SetMasterVolume(float value) { setVolume("MasterVol", value); }
	public void SetMusicVolume(float value) { setVolume("MusicVol", value); }
	public void SetSeVolume(float value) { setVolume("SeVol", value); }
	public void SetVoiceVolume(float value) { setVolume("VoiceVol", value); }
}
