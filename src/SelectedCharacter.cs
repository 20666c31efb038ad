/*
 * Keeps the chosen character in a static field, so a choice made through Change survives scene
 * loads. It stays Rin until Change is called.
 */
using UnityEngine;

public class SelectedCharacter : MonoBehaviour
{
    /// <summary>プレイヤーが選択したキャラクター一覧</summary>
    public enum Characters
    {
        Lilith,
        Gosenzo,
        Nana,
        MetalHoney,
        Rin,
        Saki
    }
    private static Characters _nowSelect = Characters.Rin;
    /// <summary>現在プレイヤーが選択しているキャラクター</summary>
    public static Characters NowSelect
    {
        get { return _nowSelect; }
    }

    /// <summary>プレイヤーが使用するキャラクターを変える時に呼ぶ奴</summary>
    public void Change(Characters setCharar)
    {
        _nowSelect = setCharar;
    }
}
