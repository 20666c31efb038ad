using UnityEngine;


/// <summary>
/// Moves a building left a fixed 0.08 units per frame and removes it 20 seconds later.
/// </summary>
public class Scroll_Building : MonoBehaviour
{
    private Rigidbody2D rb;
    //ブロックの位置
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
        var dx = -0.08f;
        // Translate moves by this vector each frame, so speed depends on frame rate, not time.
        var velocity = new Vector2(dx, rb.velocity.y);
        //床の移動
        transform.Translate(velocity);
        // Each call reschedules the destroy; the earliest scheduled one, 20 seconds after the
        // first frame, wins.
        Destroy(gameObject, 20f);
    }
}
