/*
 * StartScene loads the scene named CharaSel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Start : MonoBehaviour
{
    public void StartScene()
    {
        SceneManager.LoadScene("CharaSel");
    }
}
