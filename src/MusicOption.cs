/*
 * Keeps a mute setting in PlayerPrefs under "mute" and applies it to the global AudioListener
 * volume. Awake reads the setting once to set both the volume and the toggle, and Mute writes it
 * back whenever the toggle changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicOption : MonoBehaviour
{
public GameObject ToggleMute;
 
    //キー用の文字列変数を宣言し、代入
    private const string MuteKey = "mute";
 
    private Toggle muteToggle;
 
    // Use this for initialization
    void Awake()
    {
        muteToggle = ToggleMute.GetComponent<Toggle>();
 
        //キー"mute"が存在しなければ
        if (!PlayerPrefs.HasKey(MuteKey))
        {
            //キー"mute"に1を保存する
            PlayerPrefs.SetInt(MuteKey, 1);
 
            //音量を0にする
            AudioListener.volume = 0;
 
            //トグルスイッチのisOnがtrue
            muteToggle.isOn = true;
        }
        //キー"mute"がゼロなら
        else if (PlayerPrefs.GetInt(MuteKey) == 0)
        {
            //音量を１にする
            AudioListener.volume = 1;
 
            //トグルスイッチのisOnがfalse
            muteToggle.isOn = false;
        }
        else
        {
            //音量を0にする
            AudioListener.volume = 0;
 
            //トグルスイッチのisOnがtrue
            muteToggle.isOn = true;
        }
    }
 
    //トグルスイッチのisOnが切り替わった時
    public void Mute(bool mute)
    {
        // true stores 1 and silences all audio; false stores 0 and restores full volume. This
        // matches how Awake reads the key back.
        if (mute)
        {
            //キー"mute"をTurnOffにする
            PlayerPrefs.SetInt(MuteKey, 1);
 
            //音量を0にする
            AudioListener.volume = 0;
        }
        else
        {
            //キー"mute"をTurnOnにする
            PlayerPrefs.SetInt(MuteKey, 0);
 
            //音量を1にする
            AudioListener.volume = 1;
        }
    }
}
