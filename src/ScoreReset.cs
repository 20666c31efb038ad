using UnityEngine;

public class ScoreReset : MonoBehaviour
{
    [SerializeField]
    private GameObject Delete;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only shows the confirmation object. Nothing is deleted here.
    /// </summary>
    public void Click()
    {
        Debug.Log("本当に消すボタン表示");
        Delete.SetActive(true);
    }
}
