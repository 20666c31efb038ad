/*
 * Click erases every PlayerPrefs key, not just the high score, and writes the change to disk right
 * away.
 */
using UnityEngine;

public class DeleteScore : MonoBehaviour
{
    //ハイスコア保存用のキー
    private string highScoreKey = "highScore";
    private int highScore;

	// Use this for initialization
	void Start () {
        highScore = 0;
     }
 
     public void Click()
     {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
     }
 }
