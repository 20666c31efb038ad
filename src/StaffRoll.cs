/*
 * On start, plays the staff BGM if a BGMManager object exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StaffRoll : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("BGMManager")?.GetComponent<BGMManager>()?.Play(BGMManager.BGM.Staff);
    }
}
