/*
 * Counts player entries into this trigger and, after a 0.1 second delay, places the object at one
 * of several fixed spots nudged toward waypointspike. The first entry uses Ajto. The second uses
 * Ajto2 when szint is 7 or Ajto3 when szint is 8; any other szint does nothing.
 */
using UnityEngine;

public class Moving_Door_Script_2 : MonoBehaviour
{
    public float speed = 0.2f;
    public GameObject waypointspike;
    public int counter;
    public int szint;
    // Start is called before the first frame update
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            counter++;
            Debug.Log("Ajtóba ment");
            if (counter==1)
            {
                Invoke("Ajto", 0.1f);
            }
            if(counter==2)
            {
                if(szint==7)
                {
                    Invoke("Ajto2", 0.1f);
                }
                if(szint==8)
                {
                    Invoke("Ajto3", 0.1f);
                }
            }

        }
    }

    private void Ajto()
    {
        transform.position = Vector2.MoveTowards(new Vector2(-9f,-1.9f), waypointspike.transform.position, Time.deltaTime * 30f);
    }
    private void Ajto2()
    {
        transform.position = Vector2.MoveTowards(new Vector2(20f, -1.9f), waypointspike.transform.position, Time.deltaTime * 30f);
    }
    private void Ajto3()
    {
        Debug.Log("CUCC");
        // spikesAjto reacts to the player only when its door object carries this name.
        gameObject.name = "cucc";
        transform.position = Vector2.MoveTowards(new Vector2(37.5f, -12.6f), waypointspike.transform.position, Time.deltaTime * 30f);
    }
}
