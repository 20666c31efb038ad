/*
 * Destroys its GameObject once the Animator's current layer-0 state has played through, by adding
 * frame time each Update and comparing it with that state's length read in Start.
 */
using UnityEngine;

public class OneShotEffect : MonoBehaviour
{
    private float mLength;  // エフェクトの存在時間
    private float mCur;     // 現在の経過時間

    void Start()
    {
        // アニメータの現在のステートを取得
        AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        mLength = info.length; // ステートの長さを時間に設定
        mCur = 0;    // 現在の経過時間をリセット
    }

    void Update()
    {
        mCur += Time.deltaTime; // 現在の経過時間を更新
        if (mCur > mLength)
        {
            Destroy(gameObject); // エフェクトを削除
        }
    }
}
