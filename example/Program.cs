/*
 * Drives one scripted playthrough from the title through a game over and back, printing the
 * world's state after each step. Scenes are built from the sceneLoaded handler, so it must be
 * attached before the first LoadScene. Every scene change or button press is followed by
 * Engine.Run, so the pending load and the Start and Update calls happen before Report reads the
 * world.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the host's part from the title to a game over: it loads each scene as Unity would, runs
// frames, and presses the buttons and delivers the contacts that a player and the physics would.
SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);

// LoadScene only records the name. Run(0.1f) is six frames of 1/60 s: the first frame unloads the
// old scene and builds this one through sceneLoaded, and the next frame calls Start.
SceneManager.LoadScene("Title");
Engine.Run(0.1f);
Report("title");

GameObject.Find("StartButton").GetComponent<Start>().StartScene();
Engine.Run(0.1f);
GameObject.Find("Sel_Rin").GetComponent<Sel_Rin>().CharaSeled();
Engine.Run(0.1f);
Report("character select, Rin picked");
foreach (string rank in new[] { "Rank1Button", "Rank4Button", "Rank7Button", "RankMAXButton" })
{
    GameObject button = GameObject.Find(rank);
    // Find skips inactive objects, so a hidden button prints as locked, just as a missing one
    // does.
    Console.WriteLine($"  {rank}: " + (button ? "open, high score " + button.transform.Find("HighScore").GetComponent<Text>().text : "locked"));
}

UnityEngine.Object.FindObjectOfType<RankSelManager>().onClick_RankSelectButtons(1);
Engine.Run(0.1f);
Report("run started at rank 1");

GameObject player = GameObject.Find("Rin");
// The tap counts only for the next frame; 0.3 s is 18 frames, which gives the jump time to rise.
Engine.Tap();
Engine.Run(0.3f);
Console.WriteLine($"  jump: height {player.transform.position.y:0.00}");
Engine.Tap();
Engine.Run(0.3f);
Console.WriteLine($"  double jump: height {player.transform.position.y:0.00}, effect shown {(bool)GameObject.Find("D_Jump_Ef")}");
GameObject item = UnityEngine.Object.FindObjectsOfType<ItemManager>().First().gameObject;
Engine.Contact(player, item);
Engine.Frame();
Report("item picked up");

Engine.Run(3f);
Report("player fell");

GameObject.Find("Retry").GetComponent<Retry>().ReStartThisScene();
Engine.Run(0.6f);
Report("retry");

Engine.Run(3f);
GameObject.Find("ReTitle").GetComponent<ReTitle>().ReTitleScene();
Engine.Run(0.6f);
Report("back to the title");

static void Report(string step)
{
    BGMManager bgm = GameObject.Find("BGMManager")?.GetComponent<BGMManager>();
    Score score = UnityEngine.Object.FindObjectOfType<Score>();
    string[] shown = new[] { "Rank_Canvas", "GameoverCanvas", "NewRecord", "ClearCanvas" }.Where(n => GameObject.Find(n)).ToArray();
    Console.WriteLine($"[{step}] scene {SceneManager.GetActiveScene().name}; music {bgm?.IsPlayingBGM}, playing {(bool)bgm && bgm.GetComponent<AudioSource>().isPlaying}; "
        + $"character {SelectedCharacter.NowSelect}; score {score?.score}, high score {score?.highScore}, gems {PlayerPrefs.GetInt("JemNum")}; "
        + $"canvas up: {(shown.Length > 0 ? string.Join(", ", shown) : "none")}");
}
