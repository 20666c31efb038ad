/*
 * When a Player-tagged collider touches the item, it adds 10 points, raises the saved gem total by
 * one, and removes itself with a sound.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
	//SEの格納先を用意
	public AudioClip sound1;

	//オーディオ用のやつと一致
	AudioSource audioSource;

	//ジェム検知用のキー
	private string JemNumKey = "JemNum";
	private int JemNum;
	private void OnTriggerEnter2D(Collider2D get)
	{
		audioSource = GetComponent<AudioSource>();
		if (get.CompareTag("Player"))
		{
			//スコアにポイントを足し合わせる
			FindObjectOfType<Score>().AddPoint(10);
			//ジェムの合計を1つ増やして保存する
			JemNum = PlayerPrefs.GetInt(JemNumKey, 0) + 1;
			// Jem saves whatever JemNum holds, so that value has to be set first. For example, a
			// saved 4 is stored as 5.
			Jem();
			//取ったアイテムは消える
			Destroy(gameObject);
			//SEを再生する
			AudioSource.PlayClipAtPoint(sound1, transform.position);
		}
	}

	public void Jem()
	{
		PlayerPrefs.SetInt(JemNumKey, JemNum);
		PlayerPrefs.Save();
	}
}
