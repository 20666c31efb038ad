/*
 * Turns the Image on at start; EndFadeInAnimation then destroys the whole object once the fade has
 * ended.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeIn : MonoBehaviour
{

    // 最初のスタート関数
    void Start()
    {
        GetComponent<Image>().enabled = true;
    }

    // フレーム毎のアップデート関数
    void Update()
    {
    }

    /* フェードイン終了時に呼ばれるイベントメソッド */
    public void EndFadeInAnimation()
    {
        Destroy(this.gameObject);
    }
}
