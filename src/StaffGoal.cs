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

    void OnTriggerEnter2D(Collider2D collider)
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
