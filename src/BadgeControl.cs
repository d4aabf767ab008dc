using UnityEngine;
using UnityEngine.UI;

public class BadgeControl : MonoBehaviour
{
    public Text scoreText, distanceText, startedText;
    public PlayerControl playerControl;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = "Score: " + playerControl.score.ToString();
        distanceText.text = "Distance travelled: " + playerControl.distanceTravelled.ToString();
        // startTime is concatenated as is, so the badge shows whatever string PlayerControl holds;
        // a null value prints an empty suffix.
        startedText.text = "Adventure started on " + playerControl.startTime;
        // This logs once per frame for as long as the badge is active.
        Debug.Log(startedText.text);
    }
}
