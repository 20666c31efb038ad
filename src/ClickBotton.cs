using UnityEngine;
using UnityEngine.UI;

public class ClickBotton : MonoBehaviour
{
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //もしマウスをクリックしたら（ゲームボタン）
        if (Input.GetMouseButtonDown(0)){
            //ジャンプアニメーション開始
            this.animator.Play("JumpBotton",0,0);
        }
    }
}
