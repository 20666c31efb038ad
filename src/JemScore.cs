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
        // Shows the gem total that ItemManager saves.
        JemNum = PlayerPrefs.GetInt("JemNum", 0);
        TotalJem.text = ("" + JemNum);
    }
}
