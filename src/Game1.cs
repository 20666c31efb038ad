/*
 * On scene start, asks the persistent BGMManager, if one is found, to play the Game1 track.
 */
using UnityEngine;

public class Game1 : MonoBehaviour
{
	void Start()
	{
		GameObject.Find("BGMManager")?.GetComponent<BGMManager>()?.Play(BGMManager.BGM.Game1);
	}
}
