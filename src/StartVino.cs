/*
 * StartScene loads the scene named CharaSelVino.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartVino : MonoBehaviour
{
    public void StartScene()
    {
        SceneManager.LoadScene("CharaSelVino");
    }
}
