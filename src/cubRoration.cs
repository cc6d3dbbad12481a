/*
 * Spins its object clockwise about its own z axis by 7 degrees each frame and pushes players on
 * contact: a hard shove left on first touch, then a steady up-right force while contact lasts.
 */
using UnityEngine;

public class cubRoration : MonoBehaviour
{
    public redPlayer _redPlayer;
    public  Vector2 dir;
    void Start()
    {
        dir = Vector2.left;
        _redPlayer = GameObject.Find("redPlayer").GetComponent<redPlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(transform.position, Vector3.forward, -7f);
        
    }
    void OnCollisionStay2D(Collision2D other) {
        if(other.gameObject.tag=="Player"){
            other.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(1f,1f)*50);
        }    
    }
    void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.tag=="Player"){
            // Velocity is zeroed first, so the 600 push left acts the same whatever speed the
            // player arrived with.
            other.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            other.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1f,0f)*600);

        }
    }
}
