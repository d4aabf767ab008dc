using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerScriptTitleScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both key names are checked so either Enter key moves on.
        if(Input.GetKeyDown("return") || Input.GetKeyDown("enter"))
        {
            // Loads by name, so the scene must be in the build settings under exactly this name.
            SceneManager.LoadScene("TitleMenu");
           
        }
    }
}
