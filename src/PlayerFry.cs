/*
 * Like the other player controller, this keeps the character fixed horizontally and allows two
 * jumps per landing, with a fall-out check and a Finish goal in its trigger handler. The second
 * jump sets heavy linear drag on the body, and landing on Ground removes it again. Falling also
 * plays a miss sound, and Item triggers are not handled here.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerFry : MonoBehaviour
{
    [SerializeField]
    private GameManager gameManager;
    private bool isJump;
    private bool isFall;
    private bool isJump2nd;
    private Rigidbody2D rb2d;
    private Animator animator;
    private bool isGround = true; // 地面に接地しているかどうか

    [SerializeField]
    private GameObject FadeOuted;

    public float flap = 350;            // 上昇させる強さ

    private float jumpForce = 230.0f;   // ジャンプ力
    private float jumpThreshold = 2.0f; // 前回ジャンプ時からの経過時間のしきい値(秒)
    private const int MAX_JUMP_COUNT = 2;
    private int jumpCount = 0;

    public GameObject D_Jump_Ef;
    public AudioClip sound_Jump;
    public AudioClip sound_Miss;
    private AudioSource audioSource;

    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        GetComponent<Rigidbody2D>().drag = 0f;
        audioSource = GetComponent<AudioSource>();
        // Keeps the mute saved in the options (1 = muted).
        AudioListener.volume = PlayerPrefs.GetInt("mute", 0) == 1 ? 0 : 1;
    }

    // Update is called once per frame
    void Update()
    {
        rb2d.velocity = new Vector2(0, rb2d.velocity.y);
        // jumpCount goes 0 → 1 → 2; further clicks are ignored until a Ground trigger resets it.
        if (jumpCount < MAX_JUMP_COUNT && Input.GetMouseButtonDown(0))
        {
            // 上方向の力（reaction + flap）
            rb2d.AddForce(transform.up * jumpForce);
            isGround = false;   // 接地判定を消す

            // Velocity is cleared so every jump impulse starts from rest, whatever the current
            // falling speed.
            rb2d.velocity = Vector2.zero;
            rb2d.AddForce(Vector2.up * flap, ForceMode2D.Impulse);

            animator.SetBool("isJump", true);
            animator.SetBool("isGround", false);
            if (jumpCount == 1)
            {
                animator.SetBool("isJump2nd", true);
                D_Jump_Ef.SetActive(true);
                // Drag of 50 slows the body sharply after the second jump. It stays until the
                // Ground branch sets drag back to 0.
                rb2d.drag = 50f;
            }
            audioSource.PlayOneShot(sound_Jump);
            jumpCount++;
        }

        // 画面外に出た時の処理
        if (transform.position.y < -10)
        {
            Debug.Log("落ちました");
            // Destroy takes effect at the end of the frame, so the calls below still run in this
            // Update.
            Destroy(gameObject);
            gameManager.GameOver();
            Score score = FindObjectOfType<Score>();
            score.Save();
            audioSource.PlayOneShot(sound_Miss);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        //接地判定
        if (col.CompareTag("Ground"))
        {
            animator.SetBool("isGround", true);//着地
            animator.SetBool("isJump", false);
            animator.SetBool("isFall", false);

            animator.SetBool("isJump2nd", false);
            D_Jump_Ef.SetActive(false);

            jumpCount = 0;
            rb2d.drag = 0f;
        }
        if (col.CompareTag("Finish"))
        {
            Debug.Log("ゴール！");
            Destroy(gameObject);
            FadeOuted.SetActive(true);
            Score score = FindObjectOfType<Score>();
            score.Save();

        }
    }
}
