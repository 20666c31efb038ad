/*
 * Handles the player's tap jump. Each left mouse press adds an upward force, clears the current
 * velocity, and applies an upward impulse of flap.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class Scrool : MonoBehaviour {
    public float flap = 350;
    private float jumpForce = 200;
    //ジャンプ回数
    private const int MAX_JUMP_COUNT = 2;
    private float jumpThreshold = 2f;

    private int jumpCount;
    private bool isGround = true;
    private bool isJump; //ジャンプ中判定
    private Rigidbody2D rb2d;

    	// Use this for initialization
	void Start () {
		rb2d = GetComponent<Rigidbody2D>();
	}

	// Update is called once per frame
	void Update () {

					// Horizontal velocity is set to zero every frame, so the body only ever moves
					// up and down.
					rb2d.velocity = new Vector2(0f, rb2d.velocity.y);

		if (jumpCount < MAX_JUMP_COUNT) {
			// Velocity is zeroed before the flap impulse, so each jump starts from rest whatever
			// the current fall speed.
			if(Input.GetMouseButtonDown(0))
			{
				// 上方向に力を入れる
				rb2d.AddForce(transform.up * jumpForce);

				isGround = false;
					// キャラクターの現在の速度をゼロに設定
				rb2d.velocity = Vector2.zero;
				// 一瞬だけ力を加える（瞬間的な力強さを持たせる）
				rb2d.AddForce(Vector2.up * flap, ForceMode2D.Impulse);
                    }
		}
       }
	}
