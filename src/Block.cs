using UnityEngine;
using UnityEngine.SceneManagement;



/// <summary>
/// Obstacle that moves left 0.18 units per frame and is removed once well behind the camera.
/// </summary>
public class Block : MonoBehaviour
{
    private Rigidbody2D rb;
    private Vector2 defaultPos;
    private Transform vcamTransform;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        defaultPos = transform.position;
        // Needs an object named "CM vcam1" in the scene, or Find returns null and this throws.
        vcamTransform = GameObject.Find("CM vcam1").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        var dx = -0.18f;
        var velocity = new Vector2(dx, rb.velocity.y);
        transform.Translate(velocity);

        // Removed once more than 30 units left of the camera; the limit is written as -20 - 10.
        if (transform.localPosition.x - vcamTransform.localPosition.x < -20 - 10)
        {
            Destroy(gameObject);
        }
    }
}
