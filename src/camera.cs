using UnityEngine;

/// <summary>
/// Scales orthographic size to fit a 9:16 reference width on any screen.
/// </summary>
public class camera : MonoBehaviour
{
    public float defaultWidth = 9.0f; // 基準とする横幅
    public float defaultHeight = 16.0f; // 基準とする縦幅

    // Start is called before the first frame update
    void Start()
    {
        // ①カメラを取得.
        Camera c = Camera.main;

        // ②基準とするアスペクト比を求める.
        float ratio = defaultWidth / defaultHeight;

        // ③今回のゲーム画面の縦横サイズから、画面のアスペクト比を求める.
        float window = (float)Screen.width / Screen.height;

        // ④基準とする画面アスペクト比と、今回の画面アスペクト比を割ることにより、
        // ③の結果から、 求めたいサイズを計算する.
        c.orthographicSize = c.orthographicSize / (window / ratio);
    }
}
