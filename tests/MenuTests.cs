/*
 * Drives the menu scenes through the game's own buttons and managers and checks what they leave
 * behind: rank buttons and their saved scores, unlocks by best score, character choice, the staff
 * roll, options, and music and mixer settings. Every test inherits the fresh-install start from
 * GameTest, either loads scenes with Load or builds a few objects by hand, then steps time with
 * Engine.Frame or Engine.Run before asserting. Saved data goes through PlayerPrefs under keys such
 * as highScore plus a rank number, MusicVol, SeVol and mute, so a test seeds those keys before
 * loading and reads them back after a save.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SelectedCharacter;

public class MenuTests : GameTest
{
    /// <summary>
    /// Reads the Text on the child named HighScore under a rank button; the expected strings group
    /// thousands with commas, so a saved 1234 reads as 1,234.
    /// </summary>
    static string HighScoreOn(string button) => GameObject.Find(button).transform.Find("HighScore").GetComponent<Text>().text;

    [Fact]
    public void RankSelectShowsSavedScoresUnlocksByBestScoreAndAPickStartsTheRun()
    {
        // Scores are seeded for ranks 1 and 4 only, so rank 7's label should read 0, while the
        // best saved score, 2500, is enough to open ranks 4 and 7 but not the top rank.
        PlayerPrefs.SetInt("highScore1", 1234);
        PlayerPrefs.SetInt("highScore4", 2500);
        Load("CharaSel");
        // Picking a character is what brings up the rank canvas, and the extra frame lets its
        // scripts start and fill in the labels and locks.
        GameObject.Find("Sel_Rin").GetComponent<Sel_Rin>().CharaSeled();
        Engine.Frame();

        Assert.Equal("1,234", HighScoreOn("Rank1Button"));
        Assert.Equal("2,500", HighScoreOn("Rank4Button"));
        Assert.Equal("0", HighScoreOn("Rank7Button"));
        Assert.Null(GameObject.Find("RankButton_Lock1"));
        Assert.Null(GameObject.Find("RankButton_Lock2"));
        Assert.NotNull(GameObject.Find("RankButton_Lock3"));
        Assert.Null(GameObject.Find("RankMAXButton"));

        // Choosing rank 4 should carry into the run: the new Score starts at 1004 and takes rank
        // 4's saved 2500 as its high score.
        Object.FindObjectOfType<RankSelManager>().onClick_RankSelectButtons(4);
        Load("SampleScene");
        Assert.Equal("SampleScene", Scene);
        Score run = Object.FindObjectOfType<Score>();
        Assert.Equal(1004, run.score);
        Assert.Equal(2500, run.highScore);
    }

    static AudioSource Source(BGMManager bgm) => bgm.GetComponent<AudioSource>();

    static float Mixer(string name)
    {
        Scenes.Mixer.GetFloat(name, out float value);
        return value;
    }

    [Fact]
    public void TitlePlaysTitleMusicAndItsButtonsOpenCharacterSelect()
    {
        Load("Title");
        BGMManager bgm = GameObject.Find("BGMManager").GetComponent<BGMManager>();
        Assert.Equal(BGMManager.BGM.Title, bgm.IsPlayingBGM);
        Assert.Same(Scenes.TitleClip, Source(bgm).clip);
        Assert.True(Source(bgm).isPlaying);

        // Start, StartVino and Return each switch scenes, and one frame is enough for the change
        // to show as the active scene; StartVino and Return are put on new objects here instead of
        // being found in the scene.
        GameObject.Find("StartButton").GetComponent<Start>().StartScene();
        Engine.Frame();
        Assert.Equal("CharaSel", Scene);
        new GameObject("StartVino").AddComponent<StartVino>().StartScene();
        Engine.Frame();
        Assert.Equal("CharaSelVino", Scene);
        new GameObject("Return").AddComponent<Return>().StartScene();
        Engine.Frame();
        Assert.Equal("CharaSel", Scene);
    }

    [Fact]
    public void EachCharacterButtonKeepsItsCharacterAcrossScenesAndShowsTheRankCanvas()
    {
        Load("CharaSel");
        // Button and character names do not always match: Sel_Jasinzou selects Gosenzo, so the
        // pairs are listed by hand.
        var buttons = new (string, Characters)[] { ("Sel_Rin", Characters.Rin), ("Sel_Lilith", Characters.Lilith),
            ("Sel_Jasinzou", Characters.Gosenzo), ("Sel_Nana", Characters.Nana), ("Sel_MetalHoney", Characters.MetalHoney), ("Sel_Saki", Characters.Saki) };
        foreach ((string button, Characters character) in buttons)
        {
            // SendMessage calls CharaSeled by name, and the choice is read back through the static
            // NowSelect after each press.
            GameObject.Find(button).SendMessage("CharaSeled");
            Assert.Equal(character, NowSelect);
        }
        Assert.NotNull(GameObject.Find("Rank_Canvas"));
        // The last pick, Saki, must survive a scene load, because NowSelect is static state and
        // not part of the scene.
        Load("Title");
        Assert.Equal(Characters.Saki, NowSelect);
    }

    /// <summary>
    /// Each case seeds a best score on rank 7's key only; the values sit on both sides of the 1000,
    /// 2500 and 4000 unlock points, so 999 opens nothing and 4000 opens all three.
    /// </summary>
    [Theory]
    [InlineData(999, false, false, false)]
    [InlineData(1000, true, false, false)]
    [InlineData(2499, true, false, false)]
    [InlineData(2500, true, true, false)]
    [InlineData(3999, true, true, false)]
    [InlineData(4000, true, true, true)]
    public void RanksUnlockAtTheirThresholds(int best, bool rank4, bool rank7, bool rankMax)
    {
        PlayerPrefs.SetInt("highScore7", best);
        Load("CharaSel");
        GameObject.Find("Sel_Rin").SendMessage("CharaSeled");
        Engine.Frame();
        // Casting a GameObject to bool uses Unity's existence check, so a rank's button must exist
        // exactly when it is open and its lock must exist exactly when it is closed.
        Assert.Equal(rank4, (bool)GameObject.Find("Rank4Button"));
        Assert.Equal(rank4, !GameObject.Find("RankButton_Lock1"));
        Assert.Equal(rank7, (bool)GameObject.Find("Rank7Button"));
        Assert.Equal(rank7, !GameObject.Find("RankButton_Lock2"));
        Assert.Equal(rankMax, (bool)GameObject.Find("RankMAXButton"));
        Assert.Equal(rankMax, !GameObject.Find("RankButton_Lock3"));
    }

    [Fact]
    public void TheVinoRankPickAndTheRank1IconOpenTheirScenes()
    {
        // The holder is inactive and named Rank_Canvas so the Vino manager can be built without
        // its scene, with its score field set by hand through Engine.Set.
        var holder = new GameObject("Rank_Canvas");
        holder.SetActive(false);
        RankSelManagerVino vino = holder.AddComponent<RankSelManagerVino>();
        Engine.Set(vino, "score", holder.AddComponent<Score>());
        vino.onClick_RankSelectButtons(7);
        Engine.Frame();
        Assert.Equal("ExciteVino", Scene);
        // A Score created in the next scene starts at 2507, which shows that the rank 7 pick
        // outlived the scene change.
        Score run = new GameObject("Score").AddComponent<Score>();
        Engine.Frame();
        Assert.Equal(2507, run.score);

        new GameObject("Rank1_icon").AddComponent<Rank1_icon>().RankSeled();
        Engine.Frame();
        Assert.Equal("SampleScene", Scene);
    }

    [Fact]
    public void ScoreKeepsRanksApartAndIgnoresAnUnknownRank()
    {
        // Setting rank 7 and then 5 leaves rank 7's start of 2507, so an unknown rank number is
        // ignored rather than resetting the score.
        Score score = new GameObject("Score").AddComponent<Score>();
        Engine.Frame();
        score.SetStartRankNo(7);
        score.SetStartRankNo(5);
        Assert.Equal(2507, score.score);
        // The point is counted one frame later, and Save writes 2607 only under rank 7's key,
        // leaving highScore1 absent.
        score.AddPoint(100);
        Engine.Frame();
        score.Save();
        Assert.Equal(2607, PlayerPrefs.GetInt("highScore7"));
        Assert.False(PlayerPrefs.HasKey("highScore1"));

        // GetAllRankHighScore takes the largest saved value across keys that include ranks 0 and
        // 9: with 2607, 3000 and 4100 it returns 4100, and raising rank 0 to 5000 makes that the
        // answer.
        PlayerPrefs.SetInt("highScore0", 3000);
        PlayerPrefs.SetInt("highScore9", 4100);
        Assert.Equal(4100, score.GetAllRankHighScore());
        PlayerPrefs.SetInt("highScore0", 5000);
        Assert.Equal(5000, score.GetAllRankHighScore());
    }

    [Fact]
    public void StaffButtonsSetRankZeroAndTheStaffRollPlaysAndScrolls()
    {
        // Scenes.Music supplies the music manager that the staff roll later switches to the Staff
        // track.
        Scenes.Music();
        var canvas = new GameObject("Canvas");
        Score score = canvas.AddComponent<Score>();
        // Both staff buttons share one Score, so the rank they set, 0, is visible to the run built
        // below.
        Engine.Set(canvas.AddComponent<StaffButtonVino>(), "score", score);
        StaffButton button = canvas.AddComponent<StaffButton>();
        Engine.Set(button, "score", score);
        canvas.GetComponent<StaffButtonVino>().Staffed();
        Engine.Frame();
        Assert.Equal("StaffRollVino", Scene);
        button.Staffed();
        Engine.Frame();
        Assert.Equal("StaffRoll", Scene);

        // In the staff roll a run's score is saved under highScore0; the block starting at -199.85
        // moves to -199.94 in the first frame and is gone one frame later.
        new GameObject("StaffRoll").AddComponent<StaffRoll>();
        var block = new GameObject("StaffRollBlock");
        block.transform.position = new Vector3(-199.85f, 0, 0);
        block.AddComponent<Rigidbody2D>().gravityScale = 0;
        block.AddComponent<StaffRollBlock>();
        Score run = new GameObject("Score").AddComponent<Score>();
        Engine.Frame();
        Assert.Equal(BGMManager.BGM.Staff, GameObject.Find("BGMManager").GetComponent<BGMManager>().IsPlayingBGM);
        Assert.Equal(-199.94f, block.transform.position.x, 3);
        run.AddPoint(5);
        Engine.Frame();
        run.Save();
        Assert.Equal(5, PlayerPrefs.GetInt("highScore0"));
        Assert.False(block);
    }

    /// <summary>
    /// The object is inactive while the component is added, so ToggleMute is assigned before the
    /// component starts; activating it then runs startup, which sets the Toggle and listener from
    /// the saved mute setting.
    /// </summary>
    static MusicOption MuteOption()
    {
        var go = new GameObject("MusicOption");
        go.SetActive(false);
        go.AddComponent<Toggle>();
        go.AddComponent<MusicOption>().ToggleMute = go;
        go.SetActive(true);
        return go.GetComponent<MusicOption>();
    }

    [Fact]
    public void OptionsOpenAndCloseAndResetAsksBeforeDeletingSavedData()
    {
        // The options panel starts hidden; OptionOpen shows it and OKButton hides it, each given
        // the panel through a field set with Engine.Set.
        var panel = new GameObject("Option");
        panel.SetActive(false);
        OptionOpen open = new GameObject("OptionButton").AddComponent<OptionOpen>();
        Engine.Set(open, "Option", panel);
        OKButton ok = Scenes.Child(panel, "OK").AddComponent<OKButton>();
        Engine.Set(ok, "Option", panel);
        open.Optionde();
        Assert.True(panel.activeSelf);
        ok.Click();
        Assert.False(panel.activeSelf);

        var confirm = new GameObject("Delete");
        confirm.SetActive(false);
        ScoreReset reset = new GameObject("ScoreReset").AddComponent<ScoreReset>();
        Engine.Set(reset, "Delete", confirm);
        PlayerPrefs.SetInt("highScore1", 500);
        // Reset only shows the confirmation panel; the saved score stays until DeleteScore is
        // clicked.
        reset.Click();
        Assert.True(confirm.activeSelf);
        Assert.True(PlayerPrefs.HasKey("highScore1"));
        confirm.AddComponent<DeleteScore>().Click();
        Assert.False(PlayerPrefs.HasKey("highScore1"));
    }

    [Fact]
    public void MusicSettingsAreSetSavedAndRestored()
    {
        // MusicSlider should start from the saved 0.5; moving it to 0.1 sets the mixer to -20,
        // which is 20 times log10 of 0.1, and saves 0.1 back.
        PlayerPrefs.SetFloat("MusicVol", 0.5f);
        Scenes.Music();
        var sliderObject = new GameObject("MusicSlider");
        Slider slider = sliderObject.AddComponent<Slider>();
        sliderObject.AddComponent<MusicSlider>();
        Engine.Frame();
        Assert.Equal(0.5f, slider.value);
        slider.value = 0.1f;
        Assert.Equal(-20f, Mixer("MusicVol"), 3);
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("MusicVol"));

        // Each call builds a new MusicOption, so the third one's Toggle being on shows that a new
        // option reads the saved mute back; mute 1 sets the listener volume to 0 and mute 0 sets
        // it to 1.
        MuteOption().Mute(false);
        Assert.Equal(0, PlayerPrefs.GetInt("mute"));
        Assert.Equal(1, AudioListener.volume);
        MuteOption().Mute(true);
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(MuteOption().GetComponent<Toggle>().isOn);

        // ToggleBGM scales its slider into the source volume: 5 out of a maximum of 10 gives 0.5.
        var bgmSlider = new GameObject("BGMSlider").AddComponent<Slider>();
        bgmSlider.maxValue = 10;
        bgmSlider.value = 5;
        var toggled = new GameObject("ToggleBGM");
        toggled.AddComponent<AudioSource>();
        toggled.AddComponent<ToggleBGM>().m_Slider = bgmSlider;
        Engine.Frame();
        Assert.Equal(0.5f, toggled.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void MuteStartsOnAtFirstLaunchAndOffWhenSavedOff()
    {
        // With no saved mute key the option starts muted and writes mute as 1; a saved 0 starts it
        // unmuted at full volume.
        MusicOption first = MuteOption();
        Assert.True(first.GetComponent<Toggle>().isOn);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));

        PlayerPrefs.SetInt("mute", 0);
        Assert.False(MuteOption().GetComponent<Toggle>().isOn);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void OneMusicManagerSurvivesScenesAppliesSavedVolumesAndCanBeRemoved()
    {
        // The saved MusicVol of 0.1 reaches the mixer as -20 once the title loads, while MasterVol
        // stays at 0.
        PlayerPrefs.SetFloat("MusicVol", 0.1f);
        Load("Title");
        BGMManager bgm = GameObject.Find("BGMManager").GetComponent<BGMManager>();
        Assert.Equal(-20f, Mixer("MusicVol"), 3);
        Assert.Equal(0f, Mixer("MasterVol"));
        // After leaving and returning to the title, the same manager still exists and no second
        // one has been made.
        Load("CharaSel");
        Load("Title");
        Assert.True(bgm);
        Assert.Single(Object.FindObjectsOfType<BGMManager>());
        bgm.Play(BGMManager.BGM.Game1);
        Assert.Same(Scenes.Game1Clip, Source(bgm).clip);
        bgm.Stop();
        Assert.False(Source(bgm).isPlaying);

        // DestroyBGM takes two frames to remove the manager, while BGMdelay plays its own clip on
        // its own source.
        var delay = new GameObject("BGMdelay");
        delay.AddComponent<AudioSource>();
        delay.AddComponent<BGMdelay>().audioClip1 = Scenes.StaffClip;
        new GameObject("DestroyBGM").AddComponent<DestroyBGM>();
        Engine.Frame();
        Engine.Frame();
        Assert.False(bgm);
        Assert.Same(Scenes.StaffClip, delay.GetComponent<AudioSource>().clip);
        Assert.True(delay.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MusicManagerRules()
    {
        // The frame after creation lets the manager start before any track is played.
        BGMManager bgm = Scenes.Music();
        Engine.Frame();
        // Playing the track already playing keeps the volume set by hand, and playing None changes
        // nothing, so Title stays current at 0.7.
        bgm.Play(BGMManager.BGM.Title);
        Source(bgm).volume = 0.7f;
        bgm.Play(BGMManager.BGM.Title);
        bgm.Play(BGMManager.BGM.None);
        Assert.Equal(0.7f, Source(bgm).volume);
        Assert.Equal(BGMManager.BGM.Title, bgm.IsPlayingBGM);

        // A sound-effect volume of 0 reaches the mixer as -80 and is saved as 0; the default of 1
        // passed to GetFloat shows the key was really written.
        bgm.SetSeVolume(0f);
        Assert.Equal(-80f, Mixer("SeVol"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("SeVol", 1));

        // A one-second fade runs linearly, so halfway from 0.7 it stands at 0.35; starting another
        // track mid-fade ends it and restores volume 1.
        bgm.FadeOut(1f);
        Engine.Run(0.5f);
        Assert.Equal(0.35f, Source(bgm).volume, 2);
        bgm.Play(BGMManager.BGM.Staff);
        Engine.Run(1f);
        Assert.Equal(BGMManager.BGM.Staff, bgm.IsPlayingBGM);
        Assert.Equal(1f, Source(bgm).volume);
        Assert.True(Source(bgm).isPlaying);

        // A fade left to finish stops playback and clears the current track to None, after which
        // Staff can be played again.
        bgm.FadeOut(1f);
        Engine.Run(1.1f);
        Assert.Equal(BGMManager.BGM.None, bgm.IsPlayingBGM);
        Assert.False(Source(bgm).isPlaying);
        bgm.Play(BGMManager.BGM.Staff);
        Assert.True(Source(bgm).isPlaying);
    }
}
