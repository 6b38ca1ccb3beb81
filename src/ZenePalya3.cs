/*
 * Plays background on a music object that is kept across scene loads until the scene at build
 * index 3 becomes active, at which point the object destroys itself.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class ZenePalya3 : MonoBehaviour
{
    [SerializeField]
    private AudioSource musicSource;
    public AudioClip background;

    /// <summary>
    /// The first instance is kept; later copies destroy themselves.
    /// </summary>
    public static ZenePalya3 instance;

    public void Start()
    {
        musicSource.clip = background;
        musicSource.Play();
    }
    public void Update()
    {
        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            // Unity treats a destroyed object as equal to null, so a copy created in a later scene
            // can then take over instance.
            Destroy(gameObject);
        }
    }
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
