/*
 * Runs a staged puzzle overlay. PlayPuzzle loads the puzzle's sprites, point value and answer from
 * Resources, then starts a coroutine. The coroutine shows a number card, then the puzzle with a
 * focused answer field, then a processing card, then the correct or incorrect card; z or return
 * advances each stage. UI elements are shown and hidden by swapping inspector-set colors. While it
 * runs, PlayerControl.inPuzzle is true, which halts movement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PuzzleControl : MonoBehaviour
{
    public GameObject player;
    
    /// <summary>
    /// Static, so all instances share one reference, and each Start reassigns it.
    /// </summary>
    public static PlayerControl playerControl;

    public Image PuzzleNumberImage;
    public Text PuzzleValueText;
    public Image PuzzleImage;
    public Text PuzzleImageValueText;
    public Image ProcessingImage;
    public Image CorrectImage;
    public Image IncorrectImage;
    public InputField AnswerField;
    public Text AnswerFieldText;
    public Text AnswerFieldPlaceholder;

    public Color transparent;
    public Color nontransparent;
    public Color nontransparentblack;

    private TextAsset initialValueAsset;
    public int initialValue;
    private TextAsset answerAsset;
    private string answerStrings;

    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
    }

    public void PlayPuzzle(string puzzle){
        // inPuzzle is set before the switch; only "1" to "7" load resources and start the
        // sequence.
        playerControl.inPuzzle = true;
        switch(puzzle){
            case "1":
                LoadPuzzleResources("EntranceHall","1");
                StartCoroutine(PlayPuzzleSequence(puzzle));
                break;
            case "2":
                LoadPuzzleResources("EntranceHall","2");
                StartCoroutine(PlayPuzzleSequence(puzzle));
                break;
            case "3":
                LoadPuzzleResources("Study","3");
                StartCoroutine(PlayPuzzleSequence(puzzle));
                break;
            case "4":
                LoadPuzzleResources("Library","4");
                StartCoroutine(PlayPuzzleSequence(puzzle));
                break;
            case "5":
                // The room string becomes a resource folder name, so it must match exactly,
                // including the space here.
                LoadPuzzleResources("Living Room","5");
                StartCoroutine(PlayPuzzleSequence(puzzle));
                break;
            case "6":
                LoadPuzzleResources("Kitchen","6");
                StartCoroutine(PlayPuzzleSequence(puzzle));
                break;
            case "7":
                LoadPuzzleResources("Attic","7");
                StartCoroutine(PlayPuzzleSequence(puzzle));
                break;
        }
    }

    IEnumerator PlayPuzzleSequence(string puzzleNumber){
        PuzzleNumberImage.color = nontransparent;
        PuzzleValueText.color = nontransparentblack;
        PuzzleImage.color = transparent;
        PuzzleImageValueText.color = transparent;
        ProcessingImage.color = transparent;
        CorrectImage.color = transparent;
        IncorrectImage.color = transparent;
        AnswerField.image.color = transparent;
        AnswerFieldText.color = transparent;
        AnswerFieldPlaceholder.color = transparent;
        // GetKeyDown stays true for the whole frame of the press that opened this stage, so
        // waiting first keeps that press from satisfying the next wait at once.
        yield return new WaitForSeconds(0.1f);
        yield return new WaitUntil(() => Input.GetKeyDown("z"));
        yield return new WaitForSeconds(0.1f);
        PuzzleNumberImage.color = transparent;
        PuzzleValueText.color = transparent;
        PuzzleImage.color = nontransparent;
        PuzzleImageValueText.color = nontransparentblack;
        AnswerField.image.color = nontransparent;
        AnswerFieldText.color = nontransparentblack;
        AnswerFieldPlaceholder.color = nontransparentblack;
        AnswerField.ActivateInputField();
        yield return new WaitUntil(() => Input.GetKeyDown("return"));
        yield return new WaitForSeconds(0.1f);
        AnswerField.image.color = transparent;
        AnswerFieldText.color = transparent;
        AnswerFieldPlaceholder.color = transparent;
        PuzzleImage.color = transparent;
        PuzzleImageValueText.color = transparent;
        ProcessingImage.color = nontransparent;
        yield return new WaitForSeconds(1f);
        string answer = AnswerFieldText.text;
        // Example: typing "Blue Door" gives "bluedoor", which matches an answer file holding
        // "BlueDoor" plus a newline. Spaces inside the answer file are not removed.
        answer = answer.Replace(" ", "");
        answer = answer.Replace("\n","");
        answer = answer.ToLower();
        ProcessingImage.color = transparent;
        // The answer must equal the whole answer file, trimmed and lowercased; the empty answer is
        // rejected separately.
        if(answerStrings.Trim().ToLower() == answer && answer != ""){
            CorrectImage.color = nontransparent;
            // The value is added on every correct solve. A repeated Add throws ArgumentException,
            // which is ignored, so the flag stays true.
            playerControl.score += initialValue;
            try{
                playerControl.PuzzleProgress.Add("Puzzle"+puzzleNumber,true);
            }catch(ArgumentException){

            }
        }else{
            IncorrectImage.color = nontransparent;
        }
        yield return new WaitForSeconds(0.1f);
        yield return new WaitUntil(() => Input.GetKeyDown("z"));
        yield return new WaitForSeconds(0.1f);
        CorrectImage.color = transparent;
        IncorrectImage.color = transparent;
        // Control returns to PlayerControl only after z dismisses the result card.
        playerControl.inPuzzle = false;
    }

    /// <summary>
    /// Must run before PlayPuzzleSequence, which reads initialValue and answerStrings. For example,
    /// Study and "3" give Puzzles/Study/Puzzle3/answer.
    /// </summary>
    public void LoadPuzzleResources(String room, String puzzleNumber){
        PuzzleNumberImage.sprite = Resources.Load<Sprite>("Puzzles/"+room+"/Puzzle" + puzzleNumber + "/PuzzleNumberImage");
        initialValueAsset = (TextAsset)Resources.Load("Puzzles/" + room + "/Puzzle" + puzzleNumber + "/value");
        // The value file must hold only an integer or int.Parse throws; its raw text appears on
        // both cards.
        initialValue = int.Parse(initialValueAsset.text);
        PuzzleValueText.text = initialValueAsset.text;
        PuzzleImageValueText.text = initialValueAsset.text;
        PuzzleImage.sprite = Resources.Load<Sprite>("Puzzles/"+room+"/Puzzle" + puzzleNumber + "/PuzzleImage");
        CorrectImage.sprite = Resources.Load<Sprite>("Puzzles/"+room+"/Puzzle" + puzzleNumber + "/CorrectImage");
        ProcessingImage.sprite = Resources.Load<Sprite>("Puzzles/ProcessingImage");
        IncorrectImage.sprite = Resources.Load<Sprite>("Puzzles/"+room+"/Puzzle" + puzzleNumber + "/IncorrectImage");
        answerAsset = (TextAsset)Resources.Load("Puzzles/"+room+"/Puzzle" + puzzleNumber + "/answer");
        answerStrings = answerAsset.text;
    }
}
