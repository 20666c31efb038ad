using UnityEngine;

public class AddForce : MonoBehaviour
{
    private Rigidbody2D rigid;

    // Start is called before the first frame update
    void Start()
    {
        // This local shadows the field, so the field stays null after Start.
        Rigidbody2D rigid = GetComponent<Rigidbody2D>();

        // One-time small push applied in Start only.
        Vector2 force = new Vector2(0.03f, 0.02f);
        rigid.AddForce(force);

    }
}
