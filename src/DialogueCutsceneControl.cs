/*
 * Plays cutscene dialogue in a two-row box, using the same line format and speaker table as
 * in-game dialogue, for the three dialogues loaded in Start. PlayDialogue starts the PlayLines
 * coroutine for a key such as "cc1". PlayLines types each line and waits for a Z press. After the
 * last line it hides the box and sets the director's root playable speed to 1. Nothing here pauses
 * the timeline or touches any player flag; the code only resumes the timeline at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;

public class DialogueCutsceneControl : MonoBehaviour
{
    /// <summary>
    /// Maps the first character of a line to a speaker name; '0' gives the empty name that hides
    /// the name box.
    /// </summary>
    private IDictionary<char, string> numberNames = new Dictionary<char, string>();
    [SerializeField]public Text line1;
    [SerializeField]public Text line2;
    [SerializeField]public Text name;
    [SerializeField]public GameObject DialogueBoxFrame;
    [SerializeField]public GameObject NameboxFrame;
    /// <summary>
    /// Timeline whose root playable PlayLines sets back to speed 1 when a dialogue ends.
    /// </summary>
    [SerializeField]public PlayableDirector director;

    private TextAsset cc1;
    private List<string> cc1lines;
    private TextAsset cc2;
    private List<string> cc2lines;
    private TextAsset cc3;
    private List<string> cc3lines;
    /// <summary>
    /// Each asset must exist at its Resources path, or reading .text on the null result throws and
    /// the later dialogues stay unloaded.
    /// </summary>
    void Start()
    {
        numberNames.Add('0',"");
        numberNames.Add('1',"Detective Emerald");
        numberNames.Add('2',"Valet Navy");
        numberNames.Add('3',"Picture");
        numberNames.Add('4',"Mrs. Black");
        numberNames.Add('5',"Dr. Grey");
        numberNames.Add('6',"Book");
        numberNames.Add('7',"Telly");
        numberNames.Add('8',"Chef Cream");
        numberNames.Add('9',"MysteryMan Coal");

        cc1 = (TextAsset)Resources.Load("Dialogue/Cutscene/CC1");
        cc1lines = new List<string>(cc1.text.TrimEnd('\n').Split('\n'));

        cc2 = (TextAsset)Resources.Load("Dialogue/Cutscene/CC2");
        cc2lines = new List<string>(cc2.text.TrimEnd('\n').Split('\n'));

        cc3 = (TextAsset)Resources.Load("Dialogue/Cutscene/CC3");
        cc3lines = new List<string>(cc3.text.TrimEnd('\n').Split('\n'));

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shows the box and starts the coroutine for a matching key, then returns at once while the
    /// lines play over later frames.
    /// </summary>
    public void PlayDialogue (string dialogue)
    {
        DialogueBoxFrame.SetActive(true);
        if (dialogue == "cc1")
        {
            StartCoroutine(PlayLines(cc1lines));
        }
        if (dialogue == "cc2")
        {
            StartCoroutine(PlayLines(cc2lines));
        }
        if (dialogue == "cc3")
        {
            StartCoroutine(PlayLines(cc3lines));
        }
    }

    /// <summary>
    /// Uses the same row logic as in-game dialogue: the same speaker fills line1 and then line2
    /// before the box is cleared, and a new speaker always starts on a cleared box. Each line needs
    /// a leading digit and a '~'; for example, "9~Who is there?" shows MysteryMan Coal.
    /// </summary>
    public IEnumerator PlayLines(List<string> lines)
    {
        line1.text = "";
        line2.text = "";
        string lastCharacter = "";
        
        foreach (string line in lines)
        {
            string characterName = DetermineName(line);
            if (characterName != "")
            {
                SetName(characterName);
            }
            else
            {
                HideName();
            }
            string[] split = line.Split('~');
            if (lastCharacter == characterName) // we are using the same character. if there is space for them to speak in current dialogue frame, keep it up.
            {
                if(line1.text == "") // if line1 is empty, the dialogue starts by filling line1 in with text
                {
                    yield return StartCoroutine(TypeDialogue(line1,split[1]));
                    // Waits for Z only after typing ends. The pause that follows lets a frame
                    // pass, so the same press is not read by the next line's wait.
                    yield return new WaitUntil(()=>Input.GetKeyDown("z"));
                    yield return new WaitForSeconds(.1f);
                }
                else if (line2.text == "") // if line 2 is empty, the dialogue starts by filling line2 in with text
                {
                    yield return StartCoroutine(TypeDialogue(line2,split[1]));
                    yield return new WaitUntil(()=>Input.GetKeyDown("z"));
                    yield return new WaitForSeconds(.05f);
                }
                else // otherwise, clear the lines, and write to line one
                {
                    line1.text = "";
                    line2.text = "";
                    yield return StartCoroutine(TypeDialogue(line1,split[1]));
                    yield return new WaitUntil(()=>Input.GetKeyDown("z"));
                    yield return new WaitForSeconds(.05f);
                }
                
            }
            else 
            {
                line1.text = "";
                line2.text = "";
                yield return StartCoroutine(TypeDialogue(line1,split[1]));
                yield return new WaitUntil(()=>Input.GetKeyDown("z"));
                yield return new WaitForSeconds(.05f);
            }
            lastCharacter = characterName;
        }
        DialogueBoxFrame.SetActive(false);
        NameboxFrame.SetActive(false);
        // Resumes the timeline only after the last Z press has closed the box.
        director.playableGraph.GetRootPlayable(0).SetSpeed(1);
    }

    /// <summary>
    /// Throws on an empty line or on a first character outside '0' to '9'.
    /// </summary>
    public string DetermineName (string textLine)
    {
        return numberNames[textLine[0]];
    }

    public void SetName (string characterName) 
    {
        NameboxFrame.SetActive(true);
        name.text = characterName;
    }

    public void HideName ()
    {
        NameboxFrame.SetActive(false);
    }

    /// <summary>
    /// Clears the row, then appends one character every 1/30 s; callers yield on it until the text
    /// is complete.
    /// </summary>
    public IEnumerator TypeDialogue (Text line, string textLine)
    {
        line.text = "";
        foreach (char c in textLine)
        {
            line.text += c;
            yield return new WaitForSeconds(1f / 30f);
        }
    }
}
