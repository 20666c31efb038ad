/*
 * Plays the in-game scene, SampleScene, and its parts frame by frame to check a run from start to
 * end: item spawns and pickups, jumping, block spawning and scrolling, falling, reaching a goal,
 * the game over buttons, pause and game speed. Time advances only through Engine.Frame, Engine.Run
 * and Engine.Tap, and collisions come from Engine.Contact, so each assertion is tied to a known
 * amount of simulated time. The timings assume steps of 1/60 second, as the pause test's check
 * that one frame adds 1/60 to Time.time shows. Scores reach PlayerPrefs under highScore plus the
 * rank number, rank 1 by default.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>
    /// The character is set through a new SelectedCharacter, so the next scene load brings in that
    /// character instead of the default Rin.
    /// </summary>
    static void Choose(SelectedCharacter.Characters character)
    {
        new GameObject("SelectedCharacter").AddComponent<SelectedCharacter>().Change(character);
    }

    // Frames until the player has fallen out of the world.
    static void Fall(GameObject player)
    {
        // The loop stops as soon as Unity reports the player destroyed, capped at 600 frames, ten
        // seconds at 1/60, and then fails if the player still exists.
        for (int i = 0; player && i < 600; i++)
        {
            Engine.Frame();
        }
        Assert.False(player);
    }

    static GameObject Tagged(string name, string tag)
    {
        // Gives Engine.Contact a tagged object with a 2D collider to stand for ground, a goal or
        // the player.
        var go = new GameObject(name) { tag = tag };
        go.AddComponent<Collider2D>();
        return go;
    }

    [Fact]
    public void ItemsSpawnAndAPickupScoresPlaysItsSoundAndCountsAGem()
    {
        Load("SampleScene");
        Assert.Single(Object.FindObjectsOfType<ItemManager>());
        // The scene starts with one item; the second appears between 0.35 and 0.45 seconds in.
        Engine.Run(0.35f);
        Assert.Single(Object.FindObjectsOfType<ItemManager>());
        Engine.Run(0.1f);
        Assert.Equal(2, Object.FindObjectsOfType<ItemManager>().Length);
        // An item keeps its height and only bobs.
        Transform bobbing = Object.FindObjectsOfType<ItemManager>()[0].transform;
        // Over 0.1 seconds the item's height may only rise, by at most 0.2, so it is not falling
        // or drifting off.
        float y = bobbing.position.y;
        Engine.Run(0.1f);
        Assert.InRange(bobbing.position.y - y, 0f, 0.2f);

        GameObject rin = GameObject.Find("Rin");
        GameObject item = Object.FindObjectsOfType<ItemManager>()[0].gameObject;
        // The pickup sound plays at once on a one-shot AudioSource; the item and the score, high
        // score and gem texts change after the next frame, by one pickup's 10 points and one gem.
        Engine.Contact(rin, item);
        Assert.Same(Scenes.ItemClip, GameObject.Find("One shot audio").GetComponent<AudioSource>().clip);
        Engine.Frame();

        Assert.False(item);
        Assert.Equal("10", GameObject.Find("ScoreText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("10", GameObject.Find("HighScoreText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("1", GameObject.Find("JemText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.NotNull(GameObject.Find("GetEffect"));
        // The GetEffect object lasts under a quarter second.
        Engine.Run(0.25f);
        Assert.Null(GameObject.Find("GetEffect"));

        // A second pickup saves the gem count of 2 under JemNum.
        Engine.Contact(rin, Object.FindObjectsOfType<ItemManager>()[0].gameObject);
        Engine.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("JemNum"));
        Assert.Equal("2", GameObject.Find("JemText").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void FallingEndsTheRunSavesTheRecordAndShowsGameOverWithNewRecord()
    {
        // The saved 20 is beaten by 30, so the fall saves 30 and the game over canvas shows
        // NewRecord.
        PlayerPrefs.SetInt("highScore1", 20);
        Load("SampleScene");
        Object.FindObjectOfType<Score>().AddPoint(30);
        Fall(GameObject.Find("Rin"));

        Assert.Equal(30, PlayerPrefs.GetInt("highScore1"));
        // The game over canvas appears between 0.75 and 0.85 seconds after the player is gone.
        Engine.Run(0.75f);
        Assert.Null(GameObject.Find("GameoverCanvas"));
        Engine.Run(0.1f);
        Assert.NotNull(GameObject.Find("GameoverCanvas"));
        Assert.NotNull(GameObject.Find("NewRecord"));
        GameObject text = GameObject.Find("GameOverText");
        // Lose leaves the game over text enabled.
        text.GetComponent<GameOver>().Lose();
        Assert.True(text.GetComponent<UnityEngine.UI.Text>().enabled);
    }

    [Fact]
    public void AFallBelowTheRecordShowsGameOverWithoutNewRecord()
    {
        // The same flow with Saki, whose 30 falls short of the saved 50, keeps 50 and shows no
        // NewRecord.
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
        // The fade-out starts inactive; touching the goal with an object tagged Player activates
        // it and saves 25 under highScore1, the default rank.
        var fadeOut = new GameObject("FadeOut");
        fadeOut.SetActive(false);
        Score score = new GameObject("Score").AddComponent<Score>();
        GameObject goal = Tagged("StaffGoal", "Untagged");
        Engine.Set(goal.AddComponent<StaffGoal>(), "FadeOuted", fadeOut);
        // Frames after creation and after AddPoint let Score start and take in the points before
        // the contact.
        Engine.Frame();
        score.AddPoint(25);
        Engine.Frame();

        Engine.Contact(Tagged("Player", "Player"), goal);

        Assert.True(fadeOut.activeSelf);
        Assert.Equal(25, PlayerPrefs.GetInt("highScore1"));
    }

    [Fact]
    public void TheRunStartsWithOnlyTheChosenCharacterFollowedByTheCameraAndGameMusic()
    {
        // With mute saved as 1 the listener is silenced on load; only the chosen Nana of the six
        // characters exists, and the Cinemachine camera follows her transform.
        Scenes.Music();
        Choose(SelectedCharacter.Characters.Nana);
        PlayerPrefs.SetInt("mute", 1);
        Load("SampleScene");
        Assert.Equal(0, AudioListener.volume);
        GameObject nana = GameObject.Find("Nana");
        Assert.NotNull(nana);
        Assert.Equal(new[] { "Nana" }, new[] { "Lilith", "Gosenzo", "Nana", "MetalHoney", "Rin", "Saki" }.Where(n => GameObject.Find(n)));
        Assert.Same(nana.transform, GameObject.Find("CM vcam1").GetComponent<Cinemachine.CinemachineVirtualCamera>().Follow);
        BGMManager bgm = GameObject.Find("BGMManager").GetComponent<BGMManager>();
        Assert.Equal(BGMManager.BGM.Game1, bgm.IsPlayingBGM);
        Assert.Same(Scenes.Game1Clip, bgm.GetComponent<AudioSource>().clip);
    }

    // Taps once and returns the upward speed after the frame.
    static float Tap(GameObject player)
    {
        // Engine.Tap stands for one press and the frame applies it, so the returned velocity is
        // that press's result.
        Engine.Tap();
        Engine.Frame();
        return player.GetComponent<Rigidbody2D>().velocity.y;
    }

    [Fact]
    public void ATapJumpsASecondDoubleJumpsAndAThirdWaitsForTheGround()
    {
        Load("SampleScene");
        GameObject rin = GameObject.Find("Rin");
        Animator animator = rin.GetComponent<Animator>();
        // The first tap gives an upward speed of 7 without the double-jump effect; the second, 0.3
        // seconds later, gives 7 again with isJump2nd set and both effects shown.
        Assert.Equal(7f, Tap(rin));
        Assert.True(animator.GetBool("isJump"));
        Assert.Null(GameObject.Find("D_Jump_Ef"));
        Engine.Run(0.3f);
        Assert.Equal(7f, Tap(rin));
        Assert.True(animator.GetBool("isJump2nd"));
        Assert.NotNull(GameObject.Find("D_Jump_Ef"));
        Assert.NotNull(GameObject.Find("D_Jump_Ef2"));
        Engine.Run(0.3f);
        // A third tap in the air leaves the speed below 2, so no jump happens; touching ground
        // clears isJump2nd and the effect so the next tap gives 7 again.
        Assert.True(Tap(rin) < 2f);

        Engine.Contact(rin, Tagged("Ground", "Ground"));
        Assert.True(animator.GetBool("isGround"));
        Assert.False(animator.GetBool("isJump2nd"));
        Assert.Null(GameObject.Find("D_Jump_Ef"));
        Assert.Equal(7f, Tap(rin));
    }

    [Fact]
    public void TheFlyingDoubleJumpDragsUntilLandingAndTwoJumpsFollowIt()
    {
        Choose(SelectedCharacter.Characters.MetalHoney);
        Load("SampleScene");
        GameObject honey = GameObject.Find("MetalHoney");
        Rigidbody2D body = honey.GetComponent<Rigidbody2D>();
        // MetalHoney's second tap also sets drag 50, so 0.2 seconds later a third tap leaves the
        // speed below 1; landing sets drag back to 0, and two full jumps follow.
        Assert.Equal(7f, Tap(honey));
        Assert.Equal(0f, body.drag);
        Assert.Equal(7f, Tap(honey));
        Assert.Equal(50f, body.drag);
        Assert.NotNull(GameObject.Find("D_Jump_Ef"));
        Engine.Run(0.2f);
        Assert.True(Tap(honey) < 1f);

        Engine.Contact(honey, Tagged("Ground", "Ground"));
        Assert.Equal(0f, body.drag);
        Assert.Null(GameObject.Find("D_Jump_Ef"));
        Assert.Equal(7f, Tap(honey));
        Assert.Equal(7f, Tap(honey));
    }

    [Fact]
    public void ScroolFlapsOnEveryTapAndTheJumpButtonAnimates()
    {
        // Scrool gives 7 upward on each of three taps in a row, with no limit like the characters'
        // double jump, and the jump button's animator enters JumpBotton only after the taps.
        var flapper = new GameObject("Scrool");
        flapper.AddComponent<Rigidbody2D>().mass = 50;
        flapper.AddComponent<Scrool>();
        var button = new GameObject("JumpButton");
        Animator animator = button.AddComponent<Animator>();
        button.AddComponent<ClickBotton>();
        Engine.Frame();
        Assert.False(animator.GetCurrentAnimatorStateInfo(0).IsName("JumpBotton"));
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(7f, Tap(flapper));
        }
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("JumpBotton"));
    }

    [Fact]
    public void BlocksSpawnEachSecondScrollLeftAndGoBehindTheCamera()
    {
        Load("SampleScene");
        // The first block comes from Block_Lv1 at x 12 and moves 0.18 left in one frame; the
        // second comes between 0.95 and 1.05 seconds later.
        Block first = Object.FindObjectOfType<Block>();
        Assert.Equal("Block_Lv1(Clone)", first.gameObject.name);
        Assert.Equal(12f, first.transform.position.x);
        Engine.Frame();
        Assert.Equal(11.82f, first.transform.position.x, 3);
        Engine.Run(0.95f);
        Assert.Single(Object.FindObjectsOfType<Block>());
        Engine.Run(0.1f);
        Assert.Equal(2, Object.FindObjectsOfType<Block>().Length);

        // Placed at -29.7 the block lasts one more frame and is gone the frame after.
        first.transform.position = new Vector3(-29.7f, 0, 0);
        Engine.Frame();
        Assert.True(first);
        Engine.Frame();
        Assert.False(first);

        // UpDownFloor is expected to follow -4 plus Time.time ping-ponged over 0 to 4 on y while
        // keeping x at 3; BlockMakerMove keeps x at 12 and y within -2 to 3.
        var floor = new GameObject("UpDownFloor");
        floor.transform.position = new Vector3(3, -4, 0);
        floor.AddComponent<Rigidbody2D>().gravityScale = 0;
        floor.AddComponent<UpDownFloor>();
        var maker = new GameObject("BlockMaker");
        maker.transform.position = new Vector3(12, 0, 0);
        maker.AddComponent<Rigidbody2D>().gravityScale = 0;
        maker.AddComponent<BlockMakerMove>();
        Engine.Run(1f);
        Assert.Equal(-4f + Mathf.PingPong(Time.time, 4), floor.transform.position.y, 1);
        Assert.Equal(3f, floor.transform.position.x);
        Assert.InRange(maker.transform.position.y, -2f, 3f);
        Assert.Equal(12f, maker.transform.position.x);
    }

    [Fact]
    public void TheScoreSelectsTheBlockLevelAndABoundaryDrawsFromTheLevelBelow()
    {
        Load("SampleScene");
        Score score = Object.FindObjectOfType<Score>();
        // A score of 1000 is expected to draw from level 3 and 1001 from level 4, so a value
        // exactly on the boundary takes the level below.
        score.score = 1000;
        Engine.Run(1.1f);
        Assert.Equal("Block_Lv3(Clone)", Object.FindObjectsOfType<Block>().Last().gameObject.name);
        score.score = 1001;
        Engine.Run(1f);
        Assert.Equal("Block_Lv4(Clone)", Object.FindObjectsOfType<Block>().Last().gameObject.name);
    }

    [Fact]
    public void AfterGameOverEachButtonWaitsHalfASecondThenOpensItsScene()
    {
        // Each button's press must leave it alive at 0.45 seconds and have removed it, with its
        // scene opened, by 0.55.
        void Press<T>(System.Action<T> press, string scene) where T : MonoBehaviour, new()
        {
            var button = new GameObject("Button");
            press(button.AddComponent<T>());
            Engine.Run(0.45f);
            Assert.True(button);
            Engine.Run(0.1f);
            Assert.False(button);
            Assert.Equal(scene, Scene);
        }
        // Retry and Continue both reopen SampleScene; ReTitle goes to Title and ReTitleVino to
        // VINOTitle.
        Load("SampleScene");
        Press<Retry>(b => b.ReStartThisScene(), "SampleScene");
        Press<Continue>(b => b.ContinueGame(), "SampleScene");
        Press<ReTitle>(b => b.ReTitleScene(), "Title");
        Press<ReTitleVino>(b => b.ReTitleScene(), "VINOTitle");
    }

    [Fact]
    public void TheGoalShowsTheFadeOutSavesTheScoreFadesTheMusicAndShowsTheClearCanvas()
    {
        Scenes.Music();
        Load("SampleScene");
        // The goal is an object tagged Finish; touching it removes Rin, shows FadeOut and saves 40
        // under rank 1.
        Object.FindObjectOfType<Score>().AddPoint(40);
        Engine.Frame();
        GameObject rin = GameObject.Find("Rin");
        Engine.Contact(rin, Tagged("Goal", "Finish"));
        Engine.Frame();
        Assert.False(rin);
        Assert.NotNull(GameObject.Find("FadeOut"));
        Assert.Equal(40, PlayerPrefs.GetInt("highScore1"));

        AudioSource music = GameObject.Find("BGMManager").GetComponent<AudioSource>();
        // ClearCanvas appears between 5.9 and 6.1 seconds after the goal, when the fading music is
        // near 0.24 and still playing; two seconds later it has stopped.
        Engine.Run(5.9f);
        Assert.Null(GameObject.Find("ClearCanvas"));
        Engine.Run(0.2f);
        Assert.NotNull(GameObject.Find("ClearCanvas"));
        Assert.Equal(0.24f, music.volume, 1);
        Assert.True(music.isPlaying);
        Engine.Run(2f);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void PauseStopsGameTimeAndResumesItAndGameSpeedDoublesIt()
    {
        // Time.time holds still for half a second while paused, and one frame after resuming it
        // moves by 1/60.
        PauseButton pause = new GameObject("Pause").AddComponent<PauseButton>();
        Engine.Frame();
        float before = Time.time;
        pause.onClick();
        Engine.Run(0.5f);
        Assert.Equal(before, Time.time);
        pause.onClick();
        Engine.Frame();
        Assert.Equal(before + 1f / 60, Time.time, 4);

        // GameSpeed takes two frames to show, then each frame's delta is 2/60; pausing makes it 0
        // and resuming brings back the doubled step.
        new GameObject("GameSpeed").AddComponent<GameSpeed>();
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(2f / 60, Time.deltaTime, 4);
        pause.onClick();
        Engine.Run(0.1f);
        Assert.Equal(0, Time.deltaTime);
        pause.onClick();
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(2f / 60, Time.deltaTime, 4);
    }
}
