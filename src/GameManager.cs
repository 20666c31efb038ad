using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	//現在起動中のシーンのタイマーを停止させる用
	private Tween doTween;

	//スコアを格納
	public int score;
	//ハイスコアを格納
	public int highscore;

	//Unityで操作するスコア格納用
	[SerializeField] private GameObject _score;

	//Unityで操作するゲームオーバー画面表示用
	[SerializeField] private GameObject GameoverCanvas;

	//Unityで操作するニューレコード表示用
	//↓Unityでのインスタンス名はNewRecord
	[SerializeField] private GameObject NewRecord;

	// Start is called before the first frame update
	void Start()
	{
	}

	//ゲームオーバーであることを示すメソッド
	public void GameOver()
	{
		//場面転換せずにキャンバスを表示させる
		doTween = DOVirtual.DelayedCall(0.8f, () =>
		   {
			   GameoverCanvas.SetActive(true);
		   });

		//現在出したたスコア
		int nowScore = _score.GetComponent<Score>().score;
		//ハイスコアに登録されてる数値
		int OldRec = _score.GetComponent<Score>().highScore;

		//スコアがハイスコアと一致した場合に動作
		if (OldRec == nowScore)
		{
			//ActiveをTrueにし、ハイスコア更新時はNewRecordの文言を表示させる
			NewRecord.SetActive(true);
		}
	}
}
