/*
 * Moves the object left by speed units per second and, once x reaches -8.9, puts it back at (8.9,
 * 2, 20) so the background loops.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
    [SerializeField] float speed;


    // Update is called once per frame
    void Update()
    {
        transform.position -= new Vector3 (Time.deltaTime * speed, 0);
        if (transform.position.x <= -8.9f )
        {
            transform.position = new Vector3 (8.9f,2, 20);
        }
    }
}
