/*
 * Tracks the current score and the high score of the selected rank, and shows both in optional
 * Text fields. High scores persist in PlayerPrefs under "highScore" plus a rank number. The
 * selected rank and its start score are static, so a choice made through SetStartRankNo in one
 * scene carries into Initialize of a later scene's Score.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

internal class StartRankData
{
    public readonly int startRank;
    public readonly int startScore;
    public StartRankData(int setStartRank, int setStartScore)
    {
        startRank = setStartRank;
        startScore = setStartScore;
    }
}

public class Score : MonoBehaviour
{
    //テキスト格納用
    public Text scoreText;
    public Text highScoreText;


    //スコア
    private static int startScore = 0;
    public int score;
    public int highScore;

    private string highScoreKey = "highScore";
    /// <summary>
    /// SetStartRankNo accepts only ranks 0, 1, 4, 7 and 9, and GetAllRankHighScore scans exactly
    /// these.
    /// </summary>
    private readonly StartRankData[] START_RANK =  {
        new StartRankData(0, 0),
        new StartRankData(1, 0),
        new StartRankData(4, 1004),
        new StartRankData(7, 2507),
        new StartRankData(9, 4009)
    };

    private static int nowSelectStartRank = 1;
    /// <summary>
    /// 現在の点数（ゲームの開始点＊＊＊じゃないよ）
    /// </summary>
    public int NowScore
    {
        get { return score; }
    }

    public int HighScore
    {
        get { return highScore; }
    }
    // Start is called before the first frame update
    void Start()
    {
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        if (highScore < score)
        {
            highScore = score;
        }
        if (scoreText)
        {
            scoreText.text = score.ToString();
        }
        if(highScoreText)
        {
            highScoreText.text = highScore.ToString();
        }
    }

    void Initialize()
    {
        score = startScore;
        // Example: rank 7 reads key "highScore7"; a rank never saved yields 0.
        highScore = PlayerPrefs.GetInt(highScoreKey + nowSelectStartRank, 0);
    }

    public void AddPoint(int point)
    {
        score += point;
    }

    public void Save()
    {
        PlayerPrefs.SetInt(highScoreKey + nowSelectStartRank, highScore);
        PlayerPrefs.Save();
    }

    public void SetStartRankNo(int rankNo)
    {
        StartRankData setStartRank = null;
        try
        {
            // First throws when nothing matches. The catch logs and returns, leaving the previous
            // rank and start score unchanged.
            setStartRank = START_RANK.Where((item) => item.startRank == rankNo).First();
        }
        catch (System.Exception)
        {
            Debug.LogError("Score.cs SetStartRank(" + rankNo + ") 引数に設定されたrankNoに対応するデータがありませんです");
            return;
        }
        nowSelectStartRank = setStartRank.startRank;
        startScore = setStartRank.startScore;

        // Re-running Initialize applies the new start score and that rank's saved high score to
        // this instance right away.
        Initialize();
    }

    public int GetRankHighScore(int rankNo)
    {
        return PlayerPrefs.GetInt(highScoreKey + rankNo, 0);
    }

    public int GetAllRankHighScore()
    {
        return START_RANK.Max((item) => PlayerPrefs.GetInt(highScoreKey + item.startRank, 0));
    }
}
