using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RankSelectTests
{
    public RankSelectTests() => Engine.Reset();

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    [Fact]
    public void RankButtonsShowSavedScoresUnlockByBestScoreAndAPickStartsTheRun()
    {
        PlayerPrefs.SetInt("highScore1", 1234);
        PlayerPrefs.SetInt("highScore4", 2500);
        var canvas = new GameObject("Rank_Canvas");
        canvas.SetActive(false);
        Score score = Child(canvas, "Score").AddComponent<Score>();
        RankSelManager manager = Child(canvas, "RankSelManager").AddComponent<RankSelManager>();
        Engine.Set(manager, "score", score);
        var texts = new System.Collections.Generic.Dictionary<string, Text>();
        foreach (string name in new[] { "Rank1Button", "Rank4Button", "Rank7Button", "RankMAXButton" })
        {
            texts[name] = Child(Child(canvas, name), "HighScore").AddComponent<Text>();
        }
        for (int i = 1; i <= 3; i++)
        {
            Child(canvas, "RankButton_Lock" + i);
        }

        canvas.SetActive(true);
        Engine.Frame();

        Assert.Equal("1,234", texts["Rank1Button"].text);
        Assert.Equal("2,500", texts["Rank4Button"].text);
        Assert.Equal("0", texts["Rank7Button"].text);
        Assert.Null(GameObject.Find("RankButton_Lock1"));
        Assert.Null(GameObject.Find("RankButton_Lock2"));
        Assert.NotNull(GameObject.Find("RankButton_Lock3"));
        Assert.NotNull(GameObject.Find("Rank7Button"));
        Assert.Null(GameObject.Find("RankMAXButton"));

        manager.onClick_RankSelectButtons(4);
        Engine.Frame();
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        Score run = new GameObject("Score").AddComponent<Score>();
        Engine.Frame();
        Assert.Equal(1004, run.score);
        Assert.Equal(2500, run.highScore);
    }
}
