using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    static void Choose(SelectedCharacter.Characters character)
    {
        new GameObject("SelectedCharacter").AddComponent<SelectedCharacter>().Change(character);
    }

    // Frames until the player has fallen out of the world.
    static void Fall(GameObject player)
    {
        for (int i = 0; player && i < 600; i++)
        {
            Engine.Frame();
        }
        Assert.False(player);
    }

    static GameObject Tagged(string name, string tag)
    {
        var go = new GameObject(name) { tag = tag };
        go.AddComponent<Collider2D>();
        return go;
    }

    [Fact]
    public void ItemsSpawnAndAPickupScoresPlaysItsSoundAndCountsAGem()
    {
        Load("SampleScene");
        Assert.Single(Object.FindObjectsOfType<ItemManager>());
        Engine.Run(0.35f);
        Assert.Single(Object.FindObjectsOfType<ItemManager>());
        Engine.Run(0.1f);
        Assert.Equal(2, Object.FindObjectsOfType<ItemManager>().Length);

        GameObject rin = GameObject.Find("Rin");
        GameObject item = Object.FindObjectsOfType<ItemManager>()[0].gameObject;
        Engine.Contact(rin, item);
        Assert.Same(Scenes.ItemClip, GameObject.Find("One shot audio").GetComponent<AudioSource>().clip);
        Engine.Frame();

        Assert.False(item);
        Assert.Equal("10", GameObject.Find("ScoreText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("10", GameObject.Find("HighScoreText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("1", GameObject.Find("JemText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.NotNull(GameObject.Find("GetEffect"));
        Engine.Run(0.25f);
        Assert.Null(GameObject.Find("GetEffect"));

        Engine.Contact(rin, Object.FindObjectsOfType<ItemManager>()[0].gameObject);
        Engine.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("JemNum"));
        Assert.Equal("2", GameObject.Find("JemText").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void FallingEndsTheRunSavesTheRecordAndShowsGameOverWithNewRecord()
    {
        PlayerPrefs.SetInt("highScore1", 20);
        Load("SampleScene");
        Object.FindObjectOfType<Score>().AddPoint(30);
        Fall(GameObject.Find("Rin"));

        Assert.Equal(30, PlayerPrefs.GetInt("highScore1"));
        Engine.Run(0.75f);
        Assert.Null(GameObject.Find("GameoverCanvas"));
        Engine.Run(0.1f);
        Assert.NotNull(GameObject.Find("GameoverCanvas"));
        Assert.NotNull(GameObject.Find("NewRecord"));
    }

    [Fact]
    public void AFallBelowTheRecordShowsGameOverWithoutNewRecord()
    {
        PlayerPrefs.SetInt("highScore1", 50);
        Choose(SelectedCharacter.Characters.Saki);
        Load("SampleScene");
        Object.FindObjectOfType<Score>().AddPoint(30);
        Fall(GameObject.Find("Saki"));

        Engine.Run(0.85f);
        Assert.NotNull(GameObject.Find("GameoverCanvas"));
        Assert.Null(GameObject.Find("NewRecord"));
        Assert.Equal(50, PlayerPrefs.GetInt("highScore1"));
    }

    [Fact]
    public void TheStaffRollGoalShowsTheFadeOutAndSavesTheScore()
    {
        var fadeOut = new GameObject("FadeOut");
        fadeOut.SetActive(false);
        Score score = new GameObject("Score").AddComponent<Score>();
        GameObject goal = Tagged("StaffGoal", "Untagged");
        Engine.Set(goal.AddComponent<StaffGoal>(), "FadeOuted", fadeOut);
        Engine.Frame();
        score.AddPoint(25);
        Engine.Frame();

        Engine.Contact(Tagged("Player", "Player"), goal);

        Assert.True(fadeOut.activeSelf);
        Assert.Equal(25, PlayerPrefs.GetInt("highScore1"));
    }
}
