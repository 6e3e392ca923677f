using UnityEngine;


public class Arrow : MonoBehaviour 
{
    public float speed;
    void Start () 
        {
            // The variable names are swapped: playerPos holds the Enemy position and enemyPos the
            // PlayerControl position.
            Vector3 playerPos = FindObjectOfType<Enemy>().transform.position;
            Vector3 enemyPos = FindObjectOfType<PlayerControl>().transform.position;
            float ygap;
            ygap = playerPos.y - enemyPos.y;

            // Vertical speed equals the height gap, so the arrow reaches that height after one
            // second.
            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, -ygap);

            // Removed after 3 seconds even if it hits nothing.
            Destroy(this.gameObject, 3.0f);
            
        }
    
        // Update is called once per frame
        void Update () {
            this.gameObject.transform.Rotate(new Vector3(0, 0, -12));
        }
}
