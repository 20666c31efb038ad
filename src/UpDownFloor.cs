using UnityEngine;

public class UpDownFloor : MonoBehaviour
{
    private Rigidbody2D rigid;
    private Vector2 defaultPos;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        defaultPos = transform.position;
    }

    private void FixedUpdate()
    {
        // PingPong moves the floor between base y and base y + 4, taking 4 seconds each way.
        rigid.MovePosition(new Vector2(defaultPos.x, defaultPos.y + Mathf.PingPong(Time.time, 4)));
    }
}
