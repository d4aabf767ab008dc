using UnityEngine;

public class PlayMusic : MonoBehaviour
{
    private AudioSource audioSource;

    private static PlayMusic instance;

    public static PlayMusic Instance => instance;

    void Awake()
    {
        // A copy arriving with a reloaded scene destroys itself, so the surviving player keeps the
        // music going without restarting.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    
    // Start is called before the first frame update
    void Start()
    {

        // Audio defaults to on when no "audio" preference has been saved; any value other than 1
        // keeps it silent.
        if (PlayerPrefs.GetInt("audio", 1) == 1)
        {
            audioSource = GetComponent<AudioSource>();
            audioSource.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
