/*
 * Types each dialogue line into a TextMeshPro label one character every textSpeed seconds, and
 * holds the linked body static until the dialogue ends. A left click either finishes the line
 * being typed or moves on to the next line. After the last line, the object deactivates itself and
 * the body becomes dynamic again.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DialogeScript : MonoBehaviour
{
    public TextMeshProUGUI textComponent;
    public string[] lines;
    public float textSpeed;
    private int index;
    public Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        textComponent.text = string.Empty;
        StartDialoge();
        rb.bodyType = RigidbodyType2D.Static;
    
    }

    // Update is called once per frame
    void Update()
    {
      if(Input.GetMouseButtonDown(0))
      {
        if (textComponent.text == lines[index])
        {
            NextLine();
        }
        else
        {
            // The typing coroutine is stopped before the full line is filled in, so it cannot
            // append more characters afterwards.
            StopAllCoroutines();
            textComponent.text = lines[index];
        }
      }
    }

    void StartDialoge()
    {
        index = 0;
        StartCoroutine(TypeLine());
    }

    IEnumerator TypeLine()
    {
        foreach(char c in lines[index].ToCharArray())
        {
            textComponent.text += c;
            yield return new WaitForSeconds(textSpeed);
        }
    }

    void NextLine()
    {
        if (index < lines.Length - 1)
        {
            index ++;
            textComponent.text = string.Empty;
            StartCoroutine(TypeLine());
        }
        else
        {
            gameObject.SetActive(false);
            rb.bodyType = RigidbodyType2D.Dynamic;
    }
}
}
