/*
 * RankSeled loads SampleScene without changing the selected start rank.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rank1_icon : MonoBehaviour
{
    public void RankSeled()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
