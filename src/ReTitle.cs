/*
 * ReTitleScene starts a coroutine, found by name, that loads Title after 0.5 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
public class ReTitle : MonoBehaviour

{
    public void ReTitleScene()
    {
        StartCoroutine("Wait");
    }
    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Title");

    }
}
