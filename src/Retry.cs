/*
 * ReStartThisScene reloads the active scene by name after a 0.5 second coroutine delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Retry : MonoBehaviour
{
    public void ReStartThisScene()
    {
        StartCoroutine("Wait");
    }
    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
