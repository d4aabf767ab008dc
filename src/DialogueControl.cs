/*
 * Shows in-game conversations in a two-row text box. Start loads each dialogue text file from
 * Resources into a list of lines, and PlayDialogue maps a key such as "navy1" to one of those
 * lists and starts the PlayLines coroutine. PlayLines takes the speaker from the digit at the
 * start of each line through DetermineName and shows or hides the name box. It then types the text
 * after the '~' into line1 or line2 with TypeDialogue and waits for a Z press after each line. The
 * shared PlayerControl's inDialogue flag is raised when a dialogue starts and cleared only after
 * the last line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueControl : MonoBehaviour
{
    /// <summary>
    /// Player object whose PlayerControl is fetched in Start; it must be assigned in the inspector
    /// before play starts.
    /// </summary>
    public GameObject player;
    /// <summary>
    /// Maps the first character of a dialogue line to the speaker name shown in the name box. '0'
    /// maps to the empty string, which PlayLines treats as a line with no name box. A line whose
    /// first character is not one of the ten digits throws KeyNotFoundException in DetermineName.
    /// </summary>
    private IDictionary<char, string> numberNames = new Dictionary<char, string>();
    /// <summary>
    /// Static, so every DialogueControl shares one reference and the last Start to run sets it;
    /// PlayDialogue and PlayLines write its inDialogue flag.
    /// </summary>
    public static PlayerControl playerControl;
    /// <summary>
    /// The two rows of the dialogue box. PlayLines treats an empty row as free space for the next
    /// line of the same speaker.
    /// </summary>
    [SerializeField]public Text line1;
    [SerializeField]public Text line2;
    /// <summary>
    /// Receives the speaker name from SetName.
    /// </summary>
    [SerializeField]public Text name;
    /// <summary>
    /// Shown by PlayDialogue and hidden when PlayLines finishes; the name frame is toggled per line
    /// by SetName and HideName.
    /// </summary>
    [SerializeField]public GameObject DialogueBoxFrame;
    [SerializeField]public GameObject NameboxFrame;

    /// <summary>
    /// Each dialogue has a TextAsset loaded in Start and the list of its lines that PlayLines walks
    /// through.
    /// </summary>
    private TextAsset navy1;
    private List<string> navy1lines;
    private TextAsset picture1;
    private List<string> picture1lines;
    private TextAsset picture2;
    private List<string> picture2lines;
    private TextAsset navy2;
    private List<string> navy2lines;
    private TextAsset mrsblack1;
    private List<string> mrsblack1lines;
    private TextAsset mrsblack2;
    private List<string> mrsblack2lines;
    private TextAsset mrblack1;
    private List<string> mrblack1lines;
    private TextAsset drgrey1;
    private List<string> drgrey1lines;
    private TextAsset book1;
    private List<string> book1lines;
    private TextAsset book2;
    private List<string> book2lines;
    private TextAsset book3;
    private List<string> book3lines;
    private TextAsset instrument1;
    private List<string> instrument1lines;
    private TextAsset telly1;
    private List<string> telly1lines;
    private TextAsset painting1;
    private List<string> painting1lines;
    private TextAsset mrsblack3;
    private List<string> mrsblack3lines;
    private TextAsset drgrey2;
    private List<string> drgrey2lines;
    private TextAsset maya1;
    private List<string> maya1lines;
    private TextAsset chef1;
    private List<string> chef1lines;
    private TextAsset navy3;
    private List<string> navy3lines;
    private TextAsset wonder1;
    private List<string> wonder1lines;
    private TextAsset book5;
    private List<string> book5lines;
    private TextAsset book6;
    private List<string> book6lines;
    private TextAsset computer1;
    private List<string> computer1lines;
    /// <summary>
    /// Builds the speaker table and loads every dialogue before any can be played. Each path must
    /// name a text asset inside a Resources folder: Resources.Load returns null for a missing one,
    /// and reading .text then throws, which ends Start and leaves the later dialogues unloaded.
    /// </summary>
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
        // Add throws on a duplicate key, so each digit may appear only once.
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

        navy1 = (TextAsset)Resources.Load("Dialogue/EntranceHall/Navy1");
        // Splitting on '\n' alone keeps any '\r' from files saved with CRLF endings, so it gets
        // typed out at the end of the line. A trailing newline is trimmed first, so it yields no
        // final empty line.
        navy1lines = new List<string>(navy1.text.TrimEnd('\n').Split('\n'));

        picture1 = (TextAsset)Resources.Load("Dialogue/EntranceHall/Picture1");
        picture1lines = new List<string>(picture1.text.TrimEnd('\n').Split('\n'));

        picture2 = (TextAsset)Resources.Load("Dialogue/EntranceHall/Picture2");
        picture2lines = new List<string>(picture2.text.TrimEnd('\n').Split('\n'));

        navy2 = (TextAsset)Resources.Load("Dialogue/EntranceHall/Navy2");
        navy2lines = new List<string>(navy2.text.TrimEnd('\n').Split('\n'));

        mrsblack1 = (TextAsset)Resources.Load("Dialogue/EntranceHall/MrsBlack1");
        mrsblack1lines = new List<string>(mrsblack1.text.TrimEnd('\n').Split('\n'));

        mrsblack2 = (TextAsset)Resources.Load("Dialogue/Study/MrsBlack2");
        mrsblack2lines = new List<string>(mrsblack2.text.TrimEnd('\n').Split('\n'));

        mrblack1 = (TextAsset)Resources.Load("Dialogue/Study/MrBlack1");
        mrblack1lines = new List<string>(mrblack1.text.TrimEnd('\n').Split('\n'));

        drgrey1 = (TextAsset)Resources.Load("Dialogue/Library/DrGrey1");
        drgrey1lines = new List<string>(drgrey1.text.TrimEnd('\n').Split('\n'));

        book1 = (TextAsset)Resources.Load("Dialogue/Library/Book1");
        book1lines = new List<string>(book1.text.TrimEnd('\n').Split('\n'));

        book2 = (TextAsset)Resources.Load("Dialogue/Library/Book2");
        book2lines = new List<string>(book2.text.TrimEnd('\n').Split('\n'));

        book3 = (TextAsset)Resources.Load("Dialogue/Library/Book3");
        book3lines = new List<string>(book3.text.TrimEnd('\n').Split('\n'));

        instrument1 = (TextAsset)Resources.Load("Dialogue/LivingRoom/Instrument1");
        instrument1lines = new List<string>(instrument1.text.TrimEnd('\n').Split('\n'));

        telly1 = (TextAsset)Resources.Load("Dialogue/LivingRoom/Telly1");
        telly1lines = new List<string>(telly1.text.TrimEnd('\n').Split('\n'));

        painting1 = (TextAsset)Resources.Load("Dialogue/LivingRoom/Painting1");
        painting1lines = new List<string>(painting1.text.TrimEnd('\n').Split('\n'));

        mrsblack3 = (TextAsset)Resources.Load("Dialogue/Kitchen/MrsBlack3");
        mrsblack3lines = new List<string>(mrsblack3.text.TrimEnd('\n').Split('\n'));

        drgrey2 = (TextAsset)Resources.Load("Dialogue/Kitchen/DrGrey2");
        drgrey2lines = new List<string>(drgrey2.text.TrimEnd('\n').Split('\n'));

        maya1 = (TextAsset)Resources.Load("Dialogue/Kitchen/Maya1");
        maya1lines = new List<string>(maya1.text.TrimEnd('\n').Split('\n'));

        chef1 = (TextAsset)Resources.Load("Dialogue/Kitchen/Chef1");
        chef1lines = new List<string>(chef1.text.TrimEnd('\n').Split('\n'));

        navy3 = (TextAsset)Resources.Load("Dialogue/Kitchen/Navy3");
        navy3lines = new List<string>(navy3.text.TrimEnd('\n').Split('\n'));

        wonder1 = (TextAsset)Resources.Load("Dialogue/Attic/Wonder1");
        wonder1lines = new List<string>(wonder1.text.TrimEnd('\n').Split('\n'));

        book5 = (TextAsset)Resources.Load("Dialogue/Attic/Book5");
        book5lines = new List<string>(book5.text.TrimEnd('\n').Split('\n'));

        book6 = (TextAsset)Resources.Load("Dialogue/Attic/Book6");
        book6lines = new List<string>(book6.text.TrimEnd('\n').Split('\n'));

        computer1 = (TextAsset)Resources.Load("Dialogue/Attic/Computer1");
        computer1lines = new List<string>(computer1.text.TrimEnd('\n').Split('\n'));

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Entry point for interaction scripts. The key is compared with each dialogue name in turn,
    /// and the matching list is handed to PlayLines as a coroutine, so this method returns at once
    /// while the lines play over later frames. The keys are all distinct, so at most one coroutine
    /// starts per call.
    /// </summary>
    public void PlayDialogue (string dialogue)
    {
        // Set here rather than inside the coroutine, so checks on inDialogue in other scripts fail
        // from this call on; PlayLines clears it at the end.
        playerControl.inDialogue = true;
        DialogueBoxFrame.SetActive(true);
        if (dialogue == "navy1")
        {
            StartCoroutine(PlayLines(navy1lines));
        }

        if (dialogue == "picture1")
        {
            StartCoroutine(PlayLines(picture1lines));
        }
        if (dialogue == "picture2")
        {
            StartCoroutine(PlayLines(picture2lines));
        }
        if (dialogue == "navy2")
        {
            StartCoroutine(PlayLines(navy2lines));
        }
        if (dialogue == "mrsblack1")
        {
            StartCoroutine(PlayLines(mrsblack1lines));
        }
        if (dialogue == "mrsblack2")
        {
            StartCoroutine(PlayLines(mrsblack2lines));
        }
        if (dialogue == "mrblack1")
        {
            StartCoroutine(PlayLines(mrblack1lines));
        }
        if (dialogue == "drgrey1")
        {
            StartCoroutine(PlayLines(drgrey1lines));
        }
        if (dialogue == "book1")
        {
            StartCoroutine(PlayLines(book1lines));
        }
        if (dialogue == "book2")
        {
            StartCoroutine(PlayLines(book2lines));
        }
        if (dialogue == "book3")
        {
            StartCoroutine(PlayLines(book3lines));
        }
        if (dialogue == "instrument1")
        {
            StartCoroutine(PlayLines(instrument1lines));
        }
        if (dialogue == "telly1")
        {
            StartCoroutine(PlayLines(telly1lines));
        }
        if (dialogue == "painting1")
        {
            StartCoroutine(PlayLines(painting1lines));
        }
        if (dialogue == "mrsblack3")
        {
            StartCoroutine(PlayLines(mrsblack3lines));
        }
        if (dialogue == "drgrey2")
        {
            StartCoroutine(PlayLines(drgrey2lines));
        }
        if (dialogue == "maya1")
        {
            StartCoroutine(PlayLines(maya1lines));
        }
        if (dialogue == "chef1")
        {
            StartCoroutine(PlayLines(chef1lines));
        }
        if (dialogue == "navy3")
        {
            StartCoroutine(PlayLines(navy3lines));
        }
        if (dialogue == "wonder1")
        {
            StartCoroutine(PlayLines(wonder1lines));
        }
        if (dialogue == "book5")
        {
            StartCoroutine(PlayLines(book5lines));
        }
        if (dialogue == "book6")
        {
            StartCoroutine(PlayLines(book6lines));
        }
        if (dialogue == "computer1")
        {
            StartCoroutine(PlayLines(computer1lines));
        }

    }

    /// <summary>
    /// Plays one dialogue line by line. Each line must begin with a speaker digit and hold a '~'
    /// before its text: "2~Good evening." shows the name Valet Navy and types "Good evening.". Only
    /// the part between the first and a second '~' is shown. A line with no '~' throws
    /// IndexOutOfRangeException at split[1].
    /// </summary>
    public IEnumerator PlayLines(List<string> lines)
    {
        line1.text = "";
        line2.text = "";
        // Starts empty, so a first line spoken by '0' (no name) counts as the same speaker; both
        // rows are empty at that point, so it still lands in line1.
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
                    // Input is checked only after TypeDialogue has finished, so a Z press during
                    // typing does not skip ahead.
                    yield return new WaitUntil(()=>Input.GetKeyDown("z"));
                    // The pause lets at least one frame pass after the press, so the GetKeyDown
                    // that ended this wait is no longer true when the next line's wait begins.
                    yield return new WaitForSeconds(.05f);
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
            // Recorded after the text is shown, so the next line is compared against this line's
            // speaker.
            lastCharacter = characterName;
        }
        // Closing the box and clearing inDialogue happen only after the Z press on the last line,
        // which hands control back to the player.
        DialogueBoxFrame.SetActive(false);
        NameboxFrame.SetActive(false);
        playerControl.inDialogue = false;
    }

    /// <summary>
    /// Looks up the speaker from the line's first character only. An empty line throws
    /// IndexOutOfRangeException here, before any text is shown.
    /// </summary>
    public string DetermineName (string textLine)
    {
        return numberNames[textLine[0]];
    }

    /// <summary>
    /// Activates the frame each time, since HideName may have hidden it for an earlier unnamed
    /// line.
    /// </summary>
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
    /// Types textLine into the given row one character at a time, about 30 characters per second,
    /// so a 45-character line takes about 1.5 s. The row is cleared first. The wait resumes on the
    /// first frame after the time has passed, so at low frame rates the typing runs slower. Callers
    /// yield on this coroutine, so PlayLines goes on only once the whole line is shown.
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
