/*
 * Once the player enters this trigger, Triggered is set and never cleared, so the object moves
 * toward the waypoint every frame from then on.
 */
using UnityEngine;

public class Falling_Ground : MonoBehaviour
{
    [SerializeField] private GameObject waypoint;
    [SerializeField]private float speed = 1000000000f;
    public bool Triggered;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Debug.Log("Hello");
            Triggered = true;

        }
    }
    public void Update()
    {
       
        
        if (Triggered == true)
        {
            // Each call moves at most Time.deltaTime * speed and never past the waypoint. With
            // speed at 1e9, the object lands on the waypoint in the first frame.
            transform.position = Vector2.MoveTowards(transform.position, waypoint.transform.position, Time.deltaTime * speed);
            transform.position = Vector2.MoveTowards(transform.position, waypoint.transform.position, Time.deltaTime * speed);
            transform.position = Vector2.MoveTowards(transform.position, waypoint.transform.position, Time.deltaTime * speed);
            transform.position = Vector2.MoveTowards(transform.position, waypoint.transform.position, Time.deltaTime * speed);
            transform.position = Vector2.MoveTowards(transform.position, waypoint.transform.position, Time.deltaTime * speed);
        }
        
    }
}
