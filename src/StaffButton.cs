/*
 * Staffed selects rank 0, with start score 0, and then loads StaffRoll.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StaffButton : MonoBehaviour
{
    [SerializeField]
    private Score score;
    public void Staffed()
    {
        score.SetStartRankNo(0);
        SceneManager.LoadScene("StaffRoll");
    }
}
