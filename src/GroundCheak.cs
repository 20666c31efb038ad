/*
 * Logs a message when a 2D trigger is entered, on each step it stays inside, and when it exits; it
 * does nothing else.
 */
using UnityEngine;

public class GroundCheak : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("何かが判定に入りました");
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        Debug.Log("何かが判定に入り続けています");
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        Debug.Log("何かが判定をでました");
    }
}
