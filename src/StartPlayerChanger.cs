/*
 * At scene start, reads the static SelectedCharacter.NowSelect and turns on the matching character
 * object while turning off the other five. It then points the Cinemachine virtual camera's Follow
 * at that character. Each of the six enum values has its own branch, and every branch sets all six
 * objects. As a result, whatever was active in the scene beforehand, only the selected one stays
 * on.
 */
using Cinemachine;
using UnityEngine;

public class StartPlayerChanger : MonoBehaviour
{
    public GameObject Lilith;
    public GameObject Gosenzo;
    public GameObject Nana;
    public GameObject MetalHoney;
    public GameObject Rin;
    public GameObject Saki;
    /// <summary>
    /// Optional; when it is left unassigned, the camera step in each branch is skipped.
    /// </summary>
    public CinemachineVirtualCamera targetCamera;

    private void Start()
    {
        Debug.Log("StartPlayerChanger");
        Debug.Log("Selected:" + SelectedCharacter.NowSelect);
        // All six character fields must be assigned, since every branch calls SetActive on each of
        // them.
        if (SelectedCharacter.NowSelect == SelectedCharacter.Characters.Lilith)
        {
            Lilith.SetActive(true);
            Gosenzo.SetActive(false);
            Nana.SetActive(false);
            MetalHoney.SetActive(false);
            Rin.SetActive(false);
            Saki.SetActive(false);
            // Unity's bool conversion is false for an unassigned or destroyed camera, so Follow is
            // only set on a live one.
            if(targetCamera)
            {
                // Follow makes the virtual camera track the newly active character.
                targetCamera.Follow = Lilith.transform;
            }
            
        }
        else if (SelectedCharacter.NowSelect == SelectedCharacter.Characters.Gosenzo)
        {
            Gosenzo.SetActive(true);
            Lilith.SetActive(false);
            Nana.SetActive(false);
            MetalHoney.SetActive(false);
            Rin.SetActive(false);
            Saki.SetActive(false);
            if (targetCamera)
            {
                targetCamera.Follow = Gosenzo.transform;
            }
        }
        else if (SelectedCharacter.NowSelect == SelectedCharacter.Characters.Nana)
        {
            Nana.SetActive(true);
            Gosenzo.SetActive(false);
            Lilith.SetActive(false);
            MetalHoney.SetActive(false);
            Rin.SetActive(false);
            Saki.SetActive(false);
            if (targetCamera)
            {
                targetCamera.Follow = Nana.transform;
            }
        }
        else if (SelectedCharacter.NowSelect == SelectedCharacter.Characters.MetalHoney)
        {
            MetalHoney.SetActive(true);
            Nana.SetActive(false);
            Gosenzo.SetActive(false);
            Lilith.SetActive(false);
            Rin.SetActive(false);
            Saki.SetActive(false);
            if (targetCamera)
            {
                targetCamera.Follow = MetalHoney.transform;
            }
        }
        else if (SelectedCharacter.NowSelect == SelectedCharacter.Characters.Rin)
        {
            MetalHoney.SetActive(false);
            Nana.SetActive(false);
            Gosenzo.SetActive(false);
            Lilith.SetActive(false);
            Rin.SetActive(true);
            Saki.SetActive(false);
            Debug.Log("リンが選択されました");
            if (targetCamera)
            {
                targetCamera.Follow = Rin.transform;
            }
        }
        else if (SelectedCharacter.NowSelect == SelectedCharacter.Characters.Saki)
        {
            MetalHoney.SetActive(false);
            Nana.SetActive(false);
            Gosenzo.SetActive(false);
            Lilith.SetActive(false);
            Rin.SetActive(false);
            Saki.SetActive(true);
            Debug.Log("咲が選択されました");
            if (targetCamera)
            {
                targetCamera.Follow = Saki.transform;
            }
        }
    }
}
