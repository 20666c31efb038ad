/*
 * Checks the scenery and effects: backdrop spawners and their scrolling pieces, the wrapping
 * background, the menu ball, the pushed body, camera fit and shake, and objects that remove
 * themselves after an animation. Tests build bare objects by hand, set their fields with
 * Engine.Set, and advance time with Engine.Frame or Engine.Run before asserting positions and
 * lifetimes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : GameTest
{
    // A spawner makes its backdrop at once and then at its interval; each scrolls left a step a
    // frame and goes after its time.
    static void Spawns<TPop, TScroll>(string field, float interval, float step, float life)
        where TPop : MonoBehaviour, new() where TScroll : MonoBehaviour, new()
    {
        // Reset clears the world at each call, since one test runs five spawners in turn.
        Engine.Reset();
        GameObject prefab = Engine.Prefab(field);
        prefab.AddComponent<Rigidbody2D>().gravityScale = 0;
        prefab.AddComponent<TScroll>();
        var spawner = new GameObject(field + "Pop");
        spawner.transform.position = new Vector3(20, 1, 0);
        // The prefab goes into the spawner's field of the same name; the spawner sits at x 20,
        // where each piece starts.
        Engine.Set(spawner.AddComponent<TPop>(), field, prefab);
        Engine.Frame();
        TScroll first = Object.FindObjectOfType<TScroll>();
        Engine.Frame();
        // After one more frame the first piece is one step left of 20; it is still alone just
        // before the interval and has company just after it.
        Assert.Equal(20f - step, first.transform.position.x, 3);
        Engine.Run(interval - 0.1f);
        Assert.Single(Object.FindObjectsOfType<TScroll>());
        Engine.Run(0.2f);
        Assert.Equal(2, Object.FindObjectsOfType<TScroll>().Length);
        Assert.True(first);
        // About life plus 0.13 seconds have passed in all here, 2/60 plus the runs above, and the
        // first piece must be gone.
        Engine.Run(life - interval);
        Assert.False(first);
    }

    [Fact]
    public void BackdropsSpawnAtTheirIntervalsScrollAndGo()
    {
        Spawns<BG_BuildingPop, Scroll_Building>("BG_Building", 4f, 0.08f, 20f);
        Spawns<BG_CloudPop, ScrollCloud>("BG_Cloud", 1.6f, 0.30f, 15f);
        Spawns<BG_FujisanPop, Scroll_Fuji>("BG_Fujisan", 30f, 0.05f, 40f);
        Spawns<BG_PillarPop, Scroll_Pillar>("BG_Pillar", 1.2f, 0.13f, 20f);
        Spawns<BG_StarPop, ScrollStar>("BG_Star", 5f, 0.05f, 30f);
    }

    [Fact]
    public void TheBackgroundWrapsTheMenuBallBouncesAndThePushMoves()
    {
        var background = new GameObject("Background");
        // With speed 6 the background moves 0.1 a frame, from -8.75 to -8.85, and the next frame
        // wraps it to x 8.9 at depth 20.
        background.transform.position = new Vector3(-8.75f, 0, 0);
        Engine.Set(background.AddComponent<Background>(), "speed", 6f);
        var ball = new GameObject("Ball");
        PhysicsMaterial2D material = new PhysicsMaterial2D();
        ball.AddComponent<Rigidbody2D>().sharedMaterial = material;
        // MenuBG_pong is expected to set bounciness 3 and friction 0.5 on the ball's shared
        // material.
        ball.AddComponent<MenuBG_pong>();
        var pushed = new GameObject("Pushed");
        pushed.AddComponent<Rigidbody2D>().gravityScale = 0;
        pushed.AddComponent<AddForce>();
        Engine.Frame();
        Assert.Equal(-8.85f, background.transform.position.x, 3);
        Engine.Frame();
        Assert.Equal(8.9f, background.transform.position.x);
        Assert.Equal(20f, background.transform.position.z);
        Assert.Equal(3f, material.bounciness);
        Assert.Equal(0.5f, material.friction);
        Engine.Frame();
        Assert.True(pushed.GetComponent<Rigidbody2D>().velocity.x > 0);
    }

    [Fact]
    public void TheCameraFitsANineBySixteenWidthAndAShakeReturnsToItsStart()
    {
        // On a square 1080 screen the camera's half-height becomes 4.5, which spans nine units of
        // width; the end of the test puts the screen back to 1080 by 1920.
        Screen.width = 1080;
        Screen.height = 1080;
        var go = new GameObject("Main Camera") { tag = "MainCamera" };
        go.transform.localPosition = new Vector3(1, 2, -10);
        go.AddComponent<Camera>().orthographicSize = 8;
        go.AddComponent<camera>();
        CameraShake shake = go.AddComponent<CameraShake>();
        Engine.Frame();
        Assert.Equal(4.5f, go.GetComponent<Camera>().orthographicSize, 3);

        // A shake of 0.2 seconds at 0.5 moves the camera off x yet within 0.5 of its start on both
        // axes, and 0.3 seconds later it is back at exactly 1, 2.
        shake.Shake(0.2f, 0.5f);
        Vector3 shaken = go.transform.localPosition;
        Assert.NotEqual(1f, shaken.x);
        Assert.InRange(shaken.x, 0.5f, 1.5f);
        Assert.InRange(shaken.y, 1.5f, 2.5f);
        Engine.Run(0.3f);
        Assert.Equal(1f, go.transform.localPosition.x);
        Assert.Equal(2f, go.transform.localPosition.y);
        Screen.width = 1080;
        Screen.height = 1920;
    }

    [Fact]
    public void AnEffectGoesAfterItsAnimationAndTheFadeInGoesAtItsEnd()
    {
        var effect = new GameObject("Effect");
        // The effect's animation lasts 0.5 seconds, so it is still there at 0.45 and gone by 0.55;
        // FadeIn turns its Image on and removes itself once EndFadeInAnimation is sent.
        effect.AddComponent<Animator>().stateLength = 0.5f;
        effect.AddComponent<OneShotEffect>();
        var fade = new GameObject("FadeIn");
        Image image = fade.AddComponent<Image>();
        image.enabled = false;
        fade.AddComponent<FadeIn>();
        Engine.Run(0.45f);
        Assert.True(effect);
        Assert.True(image.enabled);
        fade.SendMessage("EndFadeInAnimation");
        Engine.Run(0.1f);
        Assert.False(effect);
        Assert.False(fade);
    }
}
