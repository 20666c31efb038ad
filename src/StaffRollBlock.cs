using UnityEngine;

public class StaffRollBlock : MonoBehaviour
{
    Rigidbody2D rb;
    private Vector2 defaultPos;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        defaultPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Moves 0.09 units left each frame, so speed follows frame rate: at 60 fps that is 5.4
        // units per second.
        Vector2 vec = new Vector2(-0.09f, rb.velocity.y);
        transform.Translate(vec);
        if(transform.localPosition.x < -200)
        {
            Destroy(gameObject);
        }
    }
}
