/*
 * When the body hits a collider tagged Trap, fires the death animator trigger and makes the body
 * static so it stops moving. A collider tagged Door only logs. RestartLevel reloads the active
 * scene by name.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class playerdeath : MonoBehaviour
{
    private Rigidbody2D rb;

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Trap"))
        {
            Debug.Log("contact");
            Death();
        }
        if (collision.gameObject.CompareTag("Door"))
        {
            Debug.Log("door");
        }
    }

    private void Death()
    {
        anim.SetTrigger("death");
        rb.bodyType = RigidbodyType2D.Static;
        
    }

    private void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
