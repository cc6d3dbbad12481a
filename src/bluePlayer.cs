/*
 * Controls the blue player. Update probes three small circles for ground, right and left contact
 * and latches an UpArrow press. FixedUpdate then moves from the keyboard only when
 * GameManager.checkMove is false and clears the latch. btnLeft, btnRight and btnJump do the same
 * moves without the checkMove gate, since GameManager already picks which player they act on.
 * Touching a lock, pointEnd or a bullet triggers an event; a sphere or pointDie collision destroys
 * the player, which GameManager sees as null and treats as a loss.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bluePlayer : MonoBehaviour
{

	public float speed;
	public float speedJump;
	public Rigidbody2D rb;
	public bool isdocRight;
	public bool isdocLeft;
	public bool isGrounded;
	public Transform pointGroundRight, pointGroundLeft, pointGround;
	public GameObject particleBluePlayer;
	public Vector3 dir;
	private bool pressJump;


	// Use this for initialization
	void Start ()
	{			
		isGrounded = true;
		// Start overwrites any speed and speedJump set in the inspector.
		speed = 3;
		speedJump = 15;
		rb = GetComponent<Rigidbody2D> ();

	}

	// Update is called once per frame
	void Update ()
	{	
			
		// Each probe has a 0.05 radius and masks one layer, 10, 13 or 14, so isdocRight is true
		// only while the right probe overlaps layer 13.
		isGrounded = Physics2D.OverlapCircle (pointGround.position, 0.05f, 1 << 10);
		isdocRight = Physics2D.OverlapCircle (pointGroundRight.position, 0.05f, 1 << 13);
		isdocLeft = Physics2D.OverlapCircle (pointGroundLeft.position, 0.05f, 1 << 14);
		// A press is kept for the next physics step, which may not come in this frame.
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			pressJump = true;
		}
	}

	void FixedUpdate ()
	{
		moveBluePlayer ();
		pressJump = false;
	}

	public void _set ()
	{
		// Moving to viewport space, clamping x to 0..1 and converting back keeps the player
		// between the camera's left and right edges.
		dir = Camera.main.WorldToViewportPoint (transform.position);
		dir.x = Mathf.Clamp01 (dir.x);
		transform.position = Camera.main.ViewportToWorldPoint (dir);
	}

	private void moveBluePlayer ()
	{
		if (GameManager.instance.checkMove == false) {
			if (Input.GetKey (KeyCode.LeftArrow)) {
				if (isdocLeft == true) {
					// On a left contact the move angles upward: with speed 3, each second is 4.5
					// units left and 2.61 up (0.58 × 4.5), in local space.
					transform.Translate (new Vector2 (-1, 0.58f) * speed * 1.5f * Time.deltaTime);
				} else {
					transform.Translate (Vector2.left * speed * Time.deltaTime);

				}
			}
			if (Input.GetKey (KeyCode.RightArrow)) {
				if (isdocRight == true) {
					transform.Translate (new Vector2 (1, 0.58f) * speed * 1.5f * Time.deltaTime);
				} else {
					transform.Translate (Vector2.right * speed * Time.deltaTime);
				}
			}
			// A latched press jumps from the ground or either side contact; it keeps horizontal
			// velocity and sets vertical speed to 13.5 (0.9 × 15).
			if (pressJump && isGrounded == true||pressJump&&isdocRight==true || pressJump && isdocLeft == true) {
				rb.velocity = new Vector2 (rb.velocity.x, 0.9f * speedJump);

			}
		}
	}

	void OnTriggerEnter2D (Collider2D coll)
	{
		
		if (coll.tag == "lock") {
			AudioControl.Instance.OpenSound ("lock");
			// A lock-tagged collider has to carry a yellowLock component.
			coll.GetComponent<yellowLock> ()._eventLock ();
		}

		if (coll.tag == "pointEnd") {
			// Reaching pointEnd arms GameManager's win check, as it does for red.
			GameManager.instance.checkWin = true;
		}
			
		if (coll.tag == "bullet") {
			Destroy (coll.gameObject);
			// Destroy is deferred to the end of the frame, so transform.position is still valid
			// after Destroy (gameObject).
			GameObject obj = Instantiate (particleBluePlayer, transform.position, Quaternion.identity);
			Destroy (gameObject);
			AudioControl.Instance.OpenSound ("die");
			Destroy (obj, 0.8f);
		}
	}

	void OnCollisionEnter2D (Collision2D other)
	{
		if (other.gameObject.tag == "sphere") {
			// Same death sequence as a bullet hit, but the other object is kept.
			Destroy (gameObject);
			GameObject obj = Instantiate (particleBluePlayer, transform.position, Quaternion.identity);
			AudioControl.Instance.OpenSound ("die");
			Destroy (obj, 0.8f);
		}
		if (other.gameObject.tag == "pointDie") {
			Destroy (gameObject);
			GameObject obj = Instantiate (particleBluePlayer, transform.position, Quaternion.identity);
			AudioControl.Instance.OpenSound ("die");
			Destroy (obj, 0.8f);
		}
	}

	public void btnLeft ()
	{
		if (isdocLeft == true) {
			transform.Translate (new Vector2 (-1, 0.58f) * speed * 1.5f * Time.deltaTime);
		} else {
			transform.Translate (Vector2.left * speed * Time.deltaTime);

		}
	}

	public void btnRight ()
	{
		if (isdocRight == true) {
			transform.Translate (new Vector2 (1, 0.58f) * speed * 1.5f * Time.deltaTime);
		} else {
			transform.Translate (Vector2.right * speed * Time.deltaTime);
		}
	}

	public void btnJump ()
	{
		// No latch here, because the jump button calls this directly.
		if (isGrounded == true || isdocRight == true || isdocLeft == true) {
			rb.velocity = new Vector2 (rb.velocity.x, 0.9f * speedJump);
		}
	}
}
