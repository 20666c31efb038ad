using UnityEngine;
using UnityEngine.UI;

public class JemScore : MonoBehaviour
{
    //キャンバスを使用するための設定用
    public Text TotalJem;
    private int JemNum;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the Text component's own string form, not a gem count.
        TotalJem.text = ("" + TotalJem);
    }
}
