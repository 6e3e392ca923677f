using UnityEngine;
using System.Collections;


public class Enemy : MonoBehaviour {
    
    public Vector3 RandomPosition;
    public Transform ProjectileSpawn; // delcares a projectile spawn point
    public GameObject Projectile; // declares what the projectile is
    public GameObject EnemySpawn; // declares the enemy


    void Start()
    {
        StartCoroutine(throwing()); 
    }

    IEnumerator throwing() // makes the enemy throw stuff
    {
        // Waits first, so the first throw comes 3 seconds after Start.
        yield  return new WaitForSeconds(3); // equals to 3 seconds
        Instantiate(Projectile, ProjectileSpawn.transform.position, ProjectileSpawn.transform.rotation); // this if the opject creator
        // Starts a fresh coroutine instead of looping; it stops when this enemy is destroyed.
        StartCoroutine(throwing()); // the enemy throws every 3 seconds
    }


    void OnTriggerEnter2D(Collider2D collision) // When the arrow collides with the enemy
    {
        // x falls in -4 to 3 and y in -10 to -3.
        RandomPosition.x = 7 * Random.value - 4; 
        RandomPosition.y = 7 * Random.value - 10;
        // The new copy runs its own Start, so throwing restarts after another 3 seconds.
        Instantiate(EnemySpawn, RandomPosition, gameObject.transform.rotation); // spawns a new enemy
        Destroy(gameObject); // destroy the old enemy
    }    
}
