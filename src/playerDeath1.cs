/*
 * When the body hits a collider tagged Trap, plays the death sound, fires the death1 animator
 * trigger and freezes the body by making it static. Restart reloads the active scene by name.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class playerDeath1 : MonoBehaviour

{
    private Rigidbody2D rb;
    private Animator anim;

    [SerializeField] private AudioSource deathSound;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Both components must be on this object, because Death uses them.
        anim = GetComponent<Animator>(); 
    }

    //Ez a fuggveny felel meg azert hogy ha a hos hasbja valamivel akkot meghalljon
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Trap"))
        {
            deathSound.Play();
            Death();
            Debug.Log("isigffslgf");
        }
    }

    private void Death()
    {
        anim.SetTrigger("death1");
        rb.bodyType = RigidbodyType2D.Static;
    }

    private void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
