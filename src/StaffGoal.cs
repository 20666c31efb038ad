using UnityEngine.SceneManagement;
using UnityEngine;

public class StaffGoal : MonoBehaviour
{
    public GameObject GoalIN;
    [SerializeField]
    private GameObject FadeOuted;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// This is a 3D trigger callback, so it fires only for 3D colliders, not for Collider2D.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        // When the Player-tagged object enters, the fade-out is shown and the high score is saved.
        if (collider.gameObject.tag == "Player")
        {
            Debug.Log("GOAL!");
            FadeOuted.SetActive(true);
            Score score = FindObjectOfType<Score>();
            score.Save();
        }
    }
    private void ENDScene()
    {
        SceneManager.LoadScene("Title");

    }
}
