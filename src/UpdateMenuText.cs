/*
 * Rewrites four menu labels every frame, resetting each to its plain text and then prefixing "> "
 * to the one picked by selected. Whatever sets selected from outside sees the labels follow on the
 * next frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpdateMenuText : MonoBehaviour
{
    public Text SaveText;
    public Text BadgeText;
    public Text SuspectText;
    public Text ReturnText;

    public int selected;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        SaveText.text = "Save";
        BadgeText.text = "Badge"; 
        SuspectText.text = "Suspect List";
        ReturnText.text = "Return to Menu";

        // Values outside 0 to 3 leave every label plain.
        switch (selected)
        {
            case 0:
                SaveText.text = "> Save";
                break;

            case 1:
                BadgeText.text = "> Badge";
                break;

            case 2:
                SuspectText.text = "> Suspect List";
                break;

            case 3:
                ReturnText.text = "> Return to Menu";
                break;

        }
    }
}
