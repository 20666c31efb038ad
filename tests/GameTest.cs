using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as the game does on a fresh install: rank 1 and Rin chosen, an empty world and
/// empty prefs, with the example's scene builders doing the host's part.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        var defaults = new GameObject("defaults");
        defaults.AddComponent<Score>().SetStartRankNo(1);
        defaults.AddComponent<SelectedCharacter>().Change(SelectedCharacter.Characters.Rin);
        Engine.Reset();
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
    }

    // Loads a scene, then runs the frame in which its scripts start.
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
}
