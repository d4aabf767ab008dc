/*
 * Recolours three entries every frame: all go white first, then the entry matching selected takes
 * selectedColour, so exactly one is highlighted while selected is 0 to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateTextMain : MonoBehaviour
{
    public Text continueGame;
    public Text newGame;
    public Text quit;

    public int selected;
    public Color selectedColour;

    // Start is called before the first frame update
    void Start()
    {
        // Each start highlights the first entry, whatever the inspector held.
        selected = 0;
    }

    // Update is called once per frame
    void Update()
    {
        continueGame.color = Color.white;
        newGame.color = Color.white;
        quit.color = Color.white;

        switch (selected)
        {
            case 0:
                continueGame.color = selectedColour;
                break;

            case 1:
                newGame.color = selectedColour;
                break;

            case 2:
                quit.color = selectedColour;
                break;
        }
    }
}
