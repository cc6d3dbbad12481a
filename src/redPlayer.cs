/*
 * Controls the red player. Update samples three probes and latches jump presses, FixedUpdate
 * applies keyboard movement and jumping while GameManager allows moves, and contact with locks,
 * the end point, bullets, spheres or death points triggers events or kills it. Left and right
 * movement climbs diagonally when the matching side probe touches its layer. btnLeft, btnRight and
 * btnJump repeat the same moves for on-screen buttons. Death spawns a particle effect that is
 * removed 0.8 s later, plays a sound and destroys the player.
 */
using UnityEngine;

public class redPlayer : MonoBehaviour
{
    public float speed, speedJump;//tốc độ luôn chuyển động , tốc độ nhảy
    public Rigidbody2D rb;
    public bool isdocRight,isdocLeft,isGrounded;//check chân
    public Transform pointGroundRight,pointGroundLeft,pointGround;//check chân
    public Vector3 dir;
    public GameObject particleRedPlayer;
    private bool pressJump;
    void Start()
    {
        isGrounded = true;
        speedJump = 15f;
        speed = 3f;
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Probes have radius 0.05; the ground probe checks layer 10, the right probe layer 13 and
        // the left probe layer 14, written as masks 1 << n.
        isGrounded = Physics2D.OverlapCircle(pointGround.position, 0.05f, 1 << 10);
        isdocRight = Physics2D.OverlapCircle(pointGroundRight.position, 0.05f, 1 << 13);
        isdocLeft = Physics2D.OverlapCircle(pointGroundLeft.position, 0.05f, 1 << 14);
        // A press is kept for the next physics step, which may not come in this frame.
        if (Input.GetKeyDown(KeyCode.UpArrow)){
            pressJump = true;
        }
    }
    void FixedUpdate(){
        moveRedPlayer();
        // Cleared after each physics step, so one key press triggers at most one jump even when
        // several steps run in a single frame.
        pressJump = false;
    }
    /// <summary>
    /// Keeps the player horizontally inside the camera view by converting to viewport space,
    /// clamping x to 0..1 and converting back; y and depth are left alone. Example: viewport x 1.2
    /// becomes 1, the right edge of the view.
    /// </summary>
    public void _set(){
        dir = Camera.main.WorldToViewportPoint(transform.position);
        dir.x = Mathf.Clamp01(dir.x);
        transform.position = Camera.main.ViewportToWorldPoint(dir);
    }
    void moveRedPlayer(){
        
            if (GameManager.instance.checkMove)
            {

            if (Input.GetKey(KeyCode.LeftArrow))
            {

                if (isdocLeft)
                {
                    // On the side probe the player moves along (-1, 0.58), about 30 degrees
                    // upward, at 1.5 times speed, 4.5 units/s with speed 3; inside FixedUpdate
                    // Time.deltaTime is the fixed step.
                    transform.Translate(new Vector2(-1f, 0.58f) * speed *1.5f * Time.deltaTime);

                }
                else
                {
                    transform.Translate(Vector2.left * speed * Time.deltaTime);
                }

            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                if (isdocRight)
                {
                    transform.Translate(new Vector2(1f, 0.58f) * speed *1.5f * Time.deltaTime);
                }
                else
                {
                    transform.Translate(Vector2.right * speed * Time.deltaTime);
                }
            }
            // A jump is allowed from the ground or from either side probe; it replaces vertical
            // velocity with 0.9 * speedJump, which is 13.5 with the Start value of 15, and keeps
            // horizontal velocity.
            if ((pressJump && isGrounded)||(pressJump && isdocRight)|| (pressJump && isdocLeft))//ấn vào thì nhân vật nhảy
            { 
                rb.velocity = new Vector2(rb.velocity.x, 0.9f * speedJump);                
            }
            }
    }
    private void OnTriggerEnter2D(Collider2D coll) {
        if(coll.tag=="lock"){
            AudioControl.Instance.OpenSound("lock");
            coll.GetComponent<yellowLock>()._eventLock();
        }
        // Only sets GameManager.checkWin; this script does nothing further on reaching the end.
        if(coll.tag=="pointEnd"){
            GameManager.instance.checkWin=true;
            Debug.Log(GameManager.instance.checkWin);
        }
         // The bullet is destroyed along with the player.
         if(coll.tag=="bullet"){
            Destroy(coll.gameObject);
            GameObject _particle = Instantiate(particleRedPlayer, transform.position,Quaternion.identity);
            Destroy(this.gameObject);
            AudioControl.Instance.OpenSound("die");
            Destroy(_particle,0.8f);
        }
    }
    /// <summary>
    /// A sphere or death point has the same outcome as a bullet, except that nothing else is
    /// destroyed.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.tag=="sphere"){
            GameObject _particle = Instantiate(particleRedPlayer, transform.position,Quaternion.identity);
            AudioControl.Instance.OpenSound("die");
            Destroy(_particle,0.8f);
            Destroy(this.gameObject);
        }
        if(other.gameObject.tag=="pointDie"){
            GameObject _particle1 = Instantiate(particleRedPlayer, transform.position,Quaternion.identity);
            AudioControl.Instance.OpenSound("die");
            Destroy(_particle1,0.8f);
            Destroy(this.gameObject);
        }
    }
    private void OnCollisionExit2D(Collision2D other) {
        if(other.gameObject.tag=="doclen60do"){
        }
    }
    /// <summary>
    /// The button versions skip the checkMove check and the pressJump latch, and scale by
    /// Time.deltaTime of whichever callback calls them.
    /// </summary>
    public void btnLeft(){
        if (isdocLeft)
                {
                    transform.Translate(new Vector2(-1f, 0.58f) * speed *1.5f * Time.deltaTime);

                }
                else
                {
                    transform.Translate(Vector2.left * speed * Time.deltaTime);
                }
    }
    public void btnRight(){
         if (isdocRight)
                {
                    transform.Translate(new Vector2(1f, 0.58f) * speed *1.5f * Time.deltaTime);
                }
                else
                {
                    transform.Translate(Vector2.right * speed * Time.deltaTime);
                }
    }
    public void btnJump(){
             if ((isGrounded)||(isdocRight)|| (isdocLeft))//ấn vào thì nhân vật nhảy
            { 
                rb.velocity = new Vector2(rb.velocity.x, 0.9f * speedJump);                
            }
    }
}
