using UnityEngine;


/// <summary>
/// Moves the mountain left 0.05 units per frame and removes it after 40 seconds.
/// </summary>
public class Scroll_Fuji : MonoBehaviour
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
        var dx = -0.05f;
        // Per-frame step, so speed scales with frame rate; at 60 fps that is 3 units per second.
        var velocity = new Vector2(dx, rb.velocity.y);
        //床の移動
        transform.Translate(velocity);
        // Called every frame; the first scheduled destroy, about 40 seconds in, removes it.
        Destroy(gameObject, 40f);
    }
}
