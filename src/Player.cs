/*
 * Drives a character that stays put horizontally and jumps on mouse clicks, at most twice between
 * landings. Update handles input and the fall-out check. OnTriggerEnter2D resets the jump count on
 * Ground, flashes a pickup effect on Item, and ends the run on Finish. Both falling and reaching
 * the goal save the high score through the scene's Score component; only falling also calls
 * GameManager.GameOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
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
    private float jumpForce = 200.0f;   // ジャンプ力
    private float jumpThreshold = 2.0f; // 前回ジャンプ時からの経過時間のしきい値(秒)
    private const int MAX_JUMP_COUNT = 2;
    private int jumpCount = 0;

    public GameObject D_Jump_Ef;
    public GameObject D_Jump_Ef2;
    public GameObject GetEffect;

    public AudioClip sound_Jump;
    private AudioSource audioSource;

    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        GetEffect.SetActive(false);
        audioSource = GetComponent<AudioSource>();
        // Keeps the mute saved in the options (1 = muted).
        AudioListener.volume = PlayerPrefs.GetInt("mute", 0) == 1 ? 0 : 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Zeroing x every frame keeps the character from drifting sideways, so only vertical
        // motion comes from physics.
        rb2d.velocity = new Vector2(0, rb2d.velocity.y);
        // jumpCount goes 0 → 1 → 2; at 2 clicks are ignored until a Ground trigger sets it back to
        // 0.
        if (jumpCount < MAX_JUMP_COUNT && Input.GetMouseButtonDown(0))
        {
            // 上方向の力（reaction + flap）
            rb2d.AddForce(transform.up * jumpForce);
            isGround = false;   // 接地判定を消す

            // Clearing velocity before the impulse makes each jump start from rest, so a second
            // jump while falling rises as high as the first.
            rb2d.velocity = Vector2.zero;
            rb2d.AddForce(Vector2.up * flap, ForceMode2D.Impulse);

            animator.SetBool("isJump", true);
            animator.SetBool("isGround", false);
            // This is true only on the second jump, because the count is incremented after this
            // check.
            if (jumpCount == 1)
            {
                animator.SetBool("isJump2nd", true);
                D_Jump_Ef.SetActive(true);
                D_Jump_Ef2.SetActive(true);
            }
            audioSource.PlayOneShot(sound_Jump);
            jumpCount++;
        }

        // 画面外に出た時の処理
        if (transform.position.y < -10)
        {
            Debug.Log("落ちました");
            Destroy(gameObject);
            gameManager.GameOver();
            Score score = FindObjectOfType<Score>();
            score.Save();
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
            D_Jump_Ef2.SetActive(false);

            jumpCount = 0;
        }
        if (col.CompareTag("Item"))
        {
            GetEffect.SetActive(true);
            // Invoke finds Effectkill by its name string, so renaming that method stops the effect
            // from hiding.
            Invoke("Effectkill", 0.2f);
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

    private void Effectkill()
    {
        GetEffect.SetActive(false);
    }
}
