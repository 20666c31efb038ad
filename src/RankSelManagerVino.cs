/*
 * At start, fills each rank button's HighScore text from saved scores. It unlocks the rank 4, 7
 * and MAX buttons by the best score over all ranks, hiding either the lock or the button itself.
 * Clicking a rank button stores the rank through Score.SetStartRankNo and loads the ExciteVino
 * scene. An unknown rank number keeps the previous selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RankSelManagerVino : MonoBehaviour
{
    [SerializeField]
    private Score score;

    private GameObject RankLock1;
    private GameObject RankLock2;
    private GameObject RankLock3;
    private GameObject Rank1;
    private GameObject Rank4;
    private GameObject Rank7;
    private GameObject RankMax;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("ランクセレクト");
        // GameObject.Find skips inactive objects, so all lookups must happen before the
        // SetActive(false) calls below.
        RankLock1 = GameObject.Find("RankButton_Lock1");
        RankLock2 = GameObject.Find("RankButton_Lock2");
        RankLock3 = GameObject.Find("RankButton_Lock3");

        Rank1 = GameObject.Find("Rank1Button");
        Rank4 = GameObject.Find("Rank4Button");
        Rank7 = GameObject.Find("Rank7Button");
        RankMax = GameObject.Find("RankMAXButton");
        int MaxRankHighScore = score.GetAllRankHighScore();

        // The format groups thousands, e.g. 12345 becomes 12,345, using the current culture's
        // separator.
        Rank1.transform.Find("HighScore").GetComponent<Text>().text = string.Format("{0:#,0}", score.GetRankHighScore(1));
        Rank4.transform.Find("HighScore").GetComponent<Text>().text = string.Format("{0:#,0}", score.GetRankHighScore(4));
        Rank7.transform.Find("HighScore").GetComponent<Text>().text = string.Format("{0:#,0}", score.GetRankHighScore(7));
        RankMax.transform.Find("HighScore").GetComponent<Text>().text = string.Format("{0:#,0}", score.GetRankHighScore(9));

        //一度でもハイスコアを出していれば解放されている状態にする
        if (1000 <= MaxRankHighScore)
        {
            Debug.Log("ランク４解放");
            RankLock1.SetActive(false);
        }
        else
        {
            Rank4.SetActive(false);
        }
        if (2500 <= MaxRankHighScore)
        {
            Debug.Log("ランク７解放");
            RankLock2.SetActive(false);
        }
        else
        {
            Rank7.SetActive(false);
        }
        if (4000 <= MaxRankHighScore)
        {
            Debug.Log("ランクMAX解放");
            RankLock3.SetActive(false);
        }
        else
        {
            RankMax.SetActive(false);
        }
    }

    public void onClick_RankSelectButtons(int selectRankNo)
    {
        score.SetStartRankNo(selectRankNo);
        Debug.Log("startGame rank:" + selectRankNo);
        SceneManager.LoadScene("ExciteVino");
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
