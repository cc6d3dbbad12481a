/*
 * Drives the object at a constant velocity, dir times speed, and destroys it when it enters a
 * map-tagged trigger.
 */
using UnityEngine;

public class bullet : MonoBehaviour
{
	public Vector2 dir;
	public float speed;
	private Rigidbody2D rb;

	void Start ()
	{
		
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		move ();
	}

	private void move ()
	{
		// Reset every frame, so collisions can't change its course; dir isn't normalized, so dir
		// (1,1) at speed 2 moves at about 2.83.
		rb.velocity = dir * speed;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "map") {
			Destroy (gameObject);
		}
	}
}
