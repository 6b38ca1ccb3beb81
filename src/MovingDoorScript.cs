/*
 * On each player entry, waits 0.1 seconds, then places this object one step from a fixed point
 * toward waypointspike and activates geci.
 */
using UnityEngine;

public class MovingDoorScript : MonoBehaviour
{
    public float speed = 0.2f;
    public GameObject waypointspike;
    private int state;
    public GameObject geci;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Debug.Log("dddd");
            Invoke("Ajto", 0.1f);
        }
    }

    private void Ajto()
    {
        // The step is Time.deltaTime * 30, about 0.5 units at 60 frames per second. It is measured
        // from (-9, -1.9), not from the current position.
        transform.position = Vector2.MoveTowards(new Vector2(-9f,-1.9f), waypointspike.transform.position, Time.deltaTime * 30f);
        geci.SetActive(true);
    }
}
