/*
 * Remembers the last collider to enter this trigger, and each left click while one is remembered
 * reverses that object's Rigidbody2D velocity.
 */
using UnityEngine;

public class BlockZone : MonoBehaviour {
    public Vector2 extraForce;
    Vector2 vel;
    Collider2D collision;
    void OnTriggerEnter2D(Collider2D collision)
    {
        this.collision = collision;
       
    }

    void Update()
	{
		if(collision&&Input.GetKeyDown(KeyCode.Mouse0)){
            collision.gameObject.GetComponent<Rigidbody2D>().velocity = collision.gameObject.GetComponent<Rigidbody2D>().velocity * -1;
        }
	}
}
