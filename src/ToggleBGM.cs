/*
 * Each frame sets this object's AudioSource volume to the slider's normalized position between its
 * min and max. For example, a slider from 0 to 10 set at 5 gives volume 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleBGM : MonoBehaviour
{
    // AudioSourceコンポーネント
    private AudioSource m_AudioSource;

    // Sliderコンポーネント
    public Slider m_Slider;

    // AudioSourceコンポーネントのプレイ状態
    private bool m_Play;

    // Toggleの値切り替え用(Editor上でのToggle値をコードで指定)
    public bool m_ToggleChange;

    // Use this for initialization
    void Start()
    {
        // AudioSourceの取得
        m_AudioSource = GetComponent<AudioSource>();

        m_Play = true;
    }
    void Update()
    {
        m_AudioSource.volume = m_Slider.GetComponent<Slider>().normalizedValue;
    }
}
