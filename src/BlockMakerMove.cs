/*
 * On every physics step, moves the body to its starting x. Its height is a random integer from -2
 * to 1 (Range excludes the upper bound) plus a 0–2 PingPong of time.
 */
using UnityEngine;

public class BlockMakerMove : MonoBehaviour
{
    private Rigidbody2D rigid;
    private Vector2 defaultPos;

    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
		defaultPos = this.transform.position;
    }

    void FixedUpdate() 
	{
		defaultPos.y = UnityEngine.Random.Range(-2, 2);
		rigid.MovePosition(new Vector2(defaultPos.x, defaultPos.y + (Mathf.PingPong(Time.time, 2))));
	}
}
