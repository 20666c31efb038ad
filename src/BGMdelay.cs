/*
 * Plays the inspector-assigned clip on this object's AudioSource when the scene starts, replacing
 * whatever clip the source already had.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class BGMdelay : MonoBehaviour
{
    // 再生するクリップ
    [SerializeField] public AudioClip audioClip1;

    // オーディオソースコンポーネント
    AudioSource audioSource;

    // 1回目のスタート関数
    void Start()
    {
        // オーディオソースコンポーネントを取得
        audioSource = this.gameObject.GetComponent<AudioSource>();
        audioSource.clip = audioClip1;
        audioSource.Play();
    }
}
