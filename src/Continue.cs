/*
 * Restarts the current scene half a second after ContinueGame is called, by reloading the active
 * scene by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Continue : MonoBehaviour
{
    [SerializeField] private Score score;
    public void ContinueGame()
    {
        // The coroutine is started by its string name, so it must match the Wait method's name
        // exactly.
        StartCoroutine("Wait");
    }
    private IEnumerator Wait()
    {
        //なんかキレイにやるための関数らしい
        yield return new WaitForSeconds(0.5f);
        //今のゲームシーン呼び出すからコンテニューに欠損とか出てなさそう
        SceneManager.LoadScene (SceneManager.GetActiveScene().name);
    }
}
