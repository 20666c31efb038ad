/*
 * Activates a serialized GameObject when Optionde is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OptionOpen : MonoBehaviour
{
    /// <summary>
    /// Assign in the Inspector; if unassigned, Optionde throws.
    /// </summary>
    [SerializeField] GameObject Option;

    public void Optionde()
    {

        Option.SetActive(true);

    }



}
