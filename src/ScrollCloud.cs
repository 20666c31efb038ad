using UnityEngine;

/// <summary>
/// Moves a cloud left 0.30 units per frame and removes it after 15 seconds.
/// </summary>
public class ScrollCloud : MonoBehaviour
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
        var dx = -0.30f;
        // Per-frame step; at 60 fps this is 18 units per second, the fastest layer.
        var velocity = new Vector2(dx, rb.velocity.y);
        //床の移動
        transform.Translate(velocity);
        // Repeated each frame; the earliest scheduled destroy, about 15 seconds in, wins.
        Destroy(gameObject, 15f);
    }
}
