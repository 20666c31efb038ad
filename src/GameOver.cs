using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Audio;

/// <summary>
/// Shows the game-over UI; the canvas is forced active as soon as this component starts.
/// </summary>
public class GameOver : MonoBehaviour
{
    public GameObject GameoverCanvas;
    // Start is called before the first frame update
    void Start()
    {
        GameoverCanvas.SetActive(true);
    }

    public void Lose() //GameoverUI表示する
    {
        // Needs a Text component on this same GameObject, or GetComponent returns null and this
        // throws.
        gameObject.GetComponent<Text>().enabled = true;
    }
}
