/*
 * StartScene loads the scene named CharaSel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Return : MonoBehaviour
{
    public void StartScene()
    {
        SceneManager.LoadScene("CharaSel");
    }
}
