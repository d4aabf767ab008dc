/*
 * Runs a three-entry title menu from the keyboard. The arrow keys move a selection that wraps
 * within 0 to 2, and the selection is copied to the canvas's UpdateText every frame. Pressing z
 * acts on it: 0 loads the scene named by the saved PlayerScene key, if there is one; 1 wipes all
 * PlayerPrefs, destroys the Music object and starts OpeningCinematic; 2 quits. Pressing x reloads
 * TitleScreen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControllerScriptTitleMenu : MonoBehaviour
{
    int selected;
    public GameObject mainCanvas;
    UpdateText updateText;
    // Start is called before the first frame update
    void Start()
    {
        selected = 0;
        updateText=mainCanvas.GetComponent<UpdateText>();
        mainCanvas.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("x")){
            SceneManager.LoadScene("TitleScreen");
        }else if(Input.GetKeyDown(KeyCode.UpArrow)){
            selected--;
            // Wraps past the top: from 0, up gives -1, which becomes 2.
            if(selected<0){
                selected = 2;
            }
        }else if(Input.GetKeyDown(KeyCode.DownArrow)){
            selected++;
            if(selected>2){
                selected = 0;
            }
        }
        updateText.selected = selected;
        if(Input.GetKeyDown("z")){
            if(selected == 0&&PlayerPrefs.HasKey("PlayerScene")){
                SceneManager.LoadScene(PlayerPrefs.GetString("PlayerScene"));
            }
            if(selected == 1){
                PlayerPrefs.DeleteAll();
                Destroy(GameObject.Find("Music"));
                SceneManager.LoadScene("OpeningCinematic");
            }
           if(selected == 2){
                Application.Quit();
            }
        }
    }
}
