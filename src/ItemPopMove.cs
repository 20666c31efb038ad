using UnityEngine;

public class ItemPopMove : MonoBehaviour
{
    private Rigidbody2D rigid;
    private Vector2 defaultPos;

    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
		defaultPos = this.transform.position;
		// y is -2 to 2 as an integer, picked once when the item appears.
		defaultPos.y = UnityEngine.Random.Range(-2,3);
    }

    void FixedUpdate() 
	{
		// PingPong adds 0 to 3, so items land between -2 and 5.
		rigid.MovePosition(new Vector2(defaultPos.x, defaultPos.y + (Mathf.PingPong(Time.time, 3))));
	}
}
