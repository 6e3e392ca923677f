using UnityEngine;
using System.Collections;


public class PlayerControl : MonoBehaviour {

    Rigidbody2D mybody;

    public int hp;

    private Animator animator;
    bool Attack;
    
    void Start() { // happens at the start 
        animator = this.gameObject.GetComponentInChildren<Animator>();
        hp = 2;
        Attack = false;
        mybody = GetComponent<Rigidbody2D>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any trigger counts as a hit, whatever entered.
        KillPlayer(); // when the player collids with something
        Destroy(collision.gameObject); // destroy the projectile
    }

    void Update() // every frame
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            // Each click starts its own coroutine, so quick clicks overlap and an earlier one can
            // clear Attack early.
            StartCoroutine(attackAnimation(0.2776f)); // attacks if you press the button
        }

    }

    IEnumerator attackAnimation(float animationLength) // trigers the attack animation
    {
        animator.SetBool(name: "Attack", value: true); // new animation for the attack
        gameObject.GetComponent<AudioSource>().Play(); // plays the audio
        yield return new WaitForSeconds(animationLength); // delay
        animator.SetBool(name: "Attack", value: false);

    }

    public void KillPlayer() // kills the player 
    {
        // hp 2 absorbs two hits; the third hit at 0 triggers death.
        if (hp > 0) hp--;
        else //checks if the player still has health if not they will die.
        {
            animator.SetBool(name: "Dead", value: true); // new animation for death
            // Needs a second AudioSource on this object; index 0 is the attack sound.
            gameObject.GetComponents<AudioSource>()[1].Play();
            StartCoroutine(dieAfterAnimation());  
        }
    }

    IEnumerator dieAfterAnimation() // this function kills the player after the animation has been played
    {
        yield return new WaitForSeconds(2);
        // Freezes play; timers scaled by timeScale stop too.
        Time.timeScale = 0;
        this.gameObject.SetActive(false);
    }
}
