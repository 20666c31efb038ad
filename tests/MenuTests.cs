using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    static string HighScoreOn(string button) => GameObject.Find(button).transform.Find("HighScore").GetComponent<Text>().text;

    [Fact]
    public void RankSelectShowsSavedScoresUnlocksByBestScoreAndAPickStartsTheRun()
    {
        PlayerPrefs.SetInt("highScore1", 1234);
        PlayerPrefs.SetInt("highScore4", 2500);
        Load("CharaSel");
        GameObject.Find("Sel_Rin").GetComponent<Sel_Rin>().CharaSeled();
        Engine.Frame();

        Assert.Equal("1,234", HighScoreOn("Rank1Button"));
        Assert.Equal("2,500", HighScoreOn("Rank4Button"));
        Assert.Equal("0", HighScoreOn("Rank7Button"));
        Assert.Null(GameObject.Find("RankButton_Lock1"));
        Assert.Null(GameObject.Find("RankButton_Lock2"));
        Assert.NotNull(GameObject.Find("RankButton_Lock3"));
        Assert.Null(GameObject.Find("RankMAXButton"));

        Object.FindObjectOfType<RankSelManager>().onClick_RankSelectButtons(4);
        Load("SampleScene");
        Assert.Equal("SampleScene", Scene);
        Score run = Object.FindObjectOfType<Score>();
        Assert.Equal(1004, run.score);
        Assert.Equal(2500, run.highScore);
    }
}
