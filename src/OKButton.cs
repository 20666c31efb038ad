using UnityEngine;

public class OKButton : MonoBehaviour
{
    [SerializeField] private GameObject Option;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Click()
    {
        Debug.Log("OK！");
        // Hides the option panel.
        Option.SetActive(false);
    }
}
