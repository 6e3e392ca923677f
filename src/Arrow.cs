/*
 * Fires this object sideways at speed, with a vertical speed equal to the height gap between the
 * enemy and the player, then spins it each frame and removes it after three seconds.
 */
using UnityEngine;


public class Arrow : MonoBehaviour 
{
    public float speed;
    void Start () 
        {
            Vector3 enemyPos = FindObjectOfType<Enemy>().transform.position;
            Vector3 playerPos = FindObjectOfType<PlayerControl>().transform.position;
            float ygap;
            ygap = enemyPos.y - playerPos.y;

            // Enemy y 1 and player y -3 give ygap 4, so the velocity is (speed, -4).
            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, -ygap);

            Destroy(this.gameObject, 3.0f);
            
        }
    
        // Update is called once per frame
        void Update () {
            this.gameObject.transform.Rotate(new Vector3(0, 0, -12));
        }
}
