/*
 * Shows an NPC's dialogue in a panel when the player is inside its trigger and presses E, typing
 * each line one letter every wordSpeed seconds. Pressing E again, leaving the trigger, or
 * finishing the last line closes the panel through ZeroText. In the scene at build index 3,
 * ZeroText also loads build index 17. The line array being shown is a static field, so every
 * NPCScript instance shares it.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine;

public class NPCScript : MonoBehaviour
{
    public GameObject dialogePanel; 
    public TextMeshProUGUI textBox;

    private Queue<string[]> dialoges;
    public string[] dialoge1;
    /// <summary>
    /// Index of the line being typed in active; ZeroText resets it to 0 whenever the panel closes.
    /// </summary>
    private int indexperdialoge;

    public GameObject fal;
    public GameObject contButton;
    public float wordSpeed;
    public bool playerisClose;

    /// <summary>
    /// Set on the first E press; until then the continue-button check in Update is skipped.
    /// </summary>
    private static string[] active;

    // Start is called before the first frame update
    void Start()
    {
        dialoges = new Queue<string[]>();
        // Only one dialogue is queued; E reads it with Peek, so it can be shown again.
        dialoges.Enqueue(dialoge1);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && playerisClose == true)
            {
                if(fal != null)
                {
                    fal.SetActive(false);
                }
                {
                    active = dialoges.Peek();
                    if (dialogePanel.activeInHierarchy == true)
                    {
                        ZeroText();
                    }
                    else
                    {
                        dialogePanel.SetActive(true);
                        StartCoroutine(Typing());
                    }
                }

    }

    // Runs every frame, so the continue button appears as soon as the current line is fully typed.
    if(active != null && textBox.text == active[indexperdialoge])
    {
        contButton.SetActive(true);
    }
}

    public void ZeroText()
    {
        StopAllCoroutines();
        textBox.text = "";
        indexperdialoge = 0;
        dialogePanel.SetActive(false);
        if(SceneManager.GetActiveScene().buildIndex==3)
        {
            SceneManager.LoadScene(17);
        } 
    }

    IEnumerator Typing()
    {
        foreach (char Letter in active[indexperdialoge].ToCharArray())
        {
            textBox.text += Letter;
            yield return new WaitForSeconds(wordSpeed);
        }

    }

    public void NextLine()
    {
        contButton.SetActive(false);
        // With three lines, indexes 0 and 1 advance to the next line, and index 2 closes the
        // panel.
        if (indexperdialoge < active.Length - 1)
        {
            indexperdialoge++;
            textBox.text = "";
            StartCoroutine(Typing());
        }
        else
        {   
            ZeroText();
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            playerisClose = true;
        }
    }
    
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            playerisClose = false;
            ZeroText();
        }
    }
}
