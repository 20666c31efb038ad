/*
 * Sets friction 0.5 and bounciness 3 on the body's shared physics material, which changes every
 * body that uses that material.
 */
using UnityEngine;

public class MenuBG_pong  : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        PhysicsMaterial2D material = GetComponent<Rigidbody2D>().sharedMaterial;
        material.friction = 0.5f;
        material.bounciness = 3f;
    }
}
