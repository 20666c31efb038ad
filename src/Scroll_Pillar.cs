using UnityEngine;


/// <summary>
/// Moves a pillar left 0.13 units per frame and removes it after 20 seconds.
/// </summary>
public class Scroll_Pillar : MonoBehaviour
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
        var dx = -0.13f;
        // Per-frame step; at 60 fps this is 7.8 units per second.
        var velocity = new Vector2(dx, rb.velocity.y);
        //床の移動
        transform.Translate(velocity);
        // Repeated each frame; the earliest scheduled destroy, about 20 seconds in, wins.
        Destroy(gameObject, 20f);
    }
}
