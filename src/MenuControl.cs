/*
 * Runs the pause menu's four-entry cursor and what each entry does: save, badge panel, suspect
 * panel, and quit to title. Each frame it moves selected with the arrow keys, copies it into
 * UpdateMenuText, then acts on Z or X, while C closes the whole menu. The inBadge and inList flags
 * mark an open sub-panel and lock cursor movement and Z until X closes that panel. Saving writes
 * position, scene, score, timing and every progress key into PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuControl : MonoBehaviour
{
    /// <summary>
    /// Cursor index, kept in 0..3 by wrap-around; starts at 0.
    /// </summary>
    int selected;
    
    public GameObject player;

    /// <summary>
    /// Static, so every MenuControl shares one reference, set by whichever Start runs last.
    /// </summary>
    public static PlayerControl playerControl; //PlayerControl script to access data

    public UpdateMenuText updateMenuText;
    public GameObject badgeCanvas;
    public GameObject suspectCanvas;
    public bool inList;
    public bool inBadge;

    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // C clears both sub-panel flags and hides both canvases before deactivating this object,
        // so a reopened menu starts with no panel showing.
        if (Input.GetKeyDown(KeyCode.C)) {
            playerControl.inMenu = false;
            badgeCanvas.SetActive(false);
            inBadge = false;
            suspectCanvas.SetActive(false);
            inList = false;
            gameObject.SetActive(false);
        }
        else if ((!inBadge && !inList) && Input.GetKeyDown(KeyCode.UpArrow)) {
            selected--;
            // Wraps around: from 0, UpArrow gives -1, which becomes 3.
            if (selected < 0) {
                selected = 3;
            }

        } else if ((!inBadge && !inList) && Input.GetKeyDown(KeyCode.DownArrow)) {
            selected++;
            if (selected > 3) {
                selected = 0;
            }
        }

        // Copied every frame, even with no arrow pressed, so the menu text always matches the
        // cursor.
        updateMenuText.selected = selected;

        if (!inBadge && !inList && Input.GetKeyDown(KeyCode.Z)) {
            switch(selected) {
                case 0 :
                    // Example: x 4.7 is floored to 4 and saved as 4.5; y 2.4 is rounded and saved
                    // as 2.
                    PlayerPrefs.SetFloat("PlayerPosX", (Mathf.Floor(player.transform.position.x)) + .5f);
                    PlayerPrefs.SetFloat("PlayerPosY", Mathf.Round(player.transform.position.y));

                    PlayerPrefs.SetString("PlayerScene", SceneManager.GetActiveScene().name);

                    PlayerPrefs.SetInt("PlayerScore", playerControl.score);
                    PlayerPrefs.SetString("StartTime", playerControl.startTime);
                    PlayerPrefs.SetInt("DistanceTravelled", playerControl.distanceTravelled);

                    // Only key names are kept; each is saved as 1 whatever its bool value.
                    foreach (string g in playerControl.GameProgress.Keys) {
                        PlayerPrefs.SetInt(g, 1);
                    }

                    foreach (string p in playerControl.PuzzleProgress.Keys) {
                        PlayerPrefs.SetInt(p, 1);
                    }
                    break;

                case 1 :
                    badgeCanvas.SetActive(true);
                    inBadge = true;
                    break;

                case 2 :
                    suspectCanvas.SetActive(true);
                    inList = true;
                    break;

                case 3 :
                    DataHandler.score = -1;
                    SceneManager.LoadScene("TitleScreen");
                    break;

            }

        // x = go back to game
        } else if (Input.GetKeyDown(KeyCode.X)) {
            // X closes only the panel that matches the cursor; at entries 0 or 3 it does nothing.
            switch(selected) {

                case 1 :
                    if (inBadge) {
                        badgeCanvas.SetActive(false);
                        inBadge = false;
                    }
                    break;

                case 2 :
                    if (inList) {
                        suspectCanvas.SetActive(false);
                        inList = false;
                    }
                    break;
            }
        }
    }

}
