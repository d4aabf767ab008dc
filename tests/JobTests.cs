/*
 * Plays each job of the game end to end through the host. Every test begins on the title screen
 * set up by GameTest. It drives the game with Press, which feeds lines to Host.Run and returns the
 * screen text, or with Input.PressKey plus one Application.RunFrame when a single frame must be
 * inspected. Most tests enter a room through ContinueIn, whose saved score 30 and distance 7 are
 * the baselines the assertions add to. Dialogue and puzzle tests read their expected text, points
 * and answers from the Resources files, so they follow those files.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the scenes as the host builds them.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void TitleScreenBlinksPlaysMusicAndEnterOpensTheMenuWithTheMusicKept()
    {
        Text pressStart = GameObject.Find("PressStart").GetComponent<Text>();
        HashSet<bool> seen = new HashSet<bool>();
        // Samples the prompt's enabled flag on each of 70 frames; the two distinct values asserted
        // below mean it was seen both shown and hidden within that span.
        for (int frame = 0; frame < 70; frame++)
        {
            Application.RunFrame();
            seen.Add(pressStart.enabled);
        }
        Assert.Equal(2, seen.Count);
        Assert.Contains("music playing", Host.Screen());

        // The music must survive the change of scene to the title menu.
        string screen = Press("return");
        Assert.Equal("TitleMenu", Scene);
        Assert.Contains("music playing", screen);
    }

    [Fact]
    public void TitleMenuMovesTheHighlightGoesBackAndQuits()
    {
        // Entering the menu highlights Continue first; the colour (1, 1, 0), yellow, marks the
        // highlighted entry, and one step down moves it to New Game.
        Assert.Contains("ContinueGame: Continue (colour 1, 1, 0)", Press("return"));
        Assert.Contains("NewGame: New Game (colour 1, 1, 0)", Press("down"));
        Press("x");
        Assert.Equal("TitleScreen", Scene);

        // From Continue, up wraps round to Quit, and confirming it sets Application.quitRequested.
        Assert.Contains("Quit: Quit (colour 1, 1, 0)", Press("return", "up"));
        Press("z");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void NewGameWipesTheSaveRemovesTheMusicAndTheOpeningEndsInTheEntranceHall()
    {
        // A key is saved beforehand so that the HasKey check below proves New Game wiped the
        // prefs.
        PlayerPrefs.SetInt("PlayerScore", 99);
        Press("return", "down", "z");
        Assert.Equal("OpeningCinematic", Scene);
        Assert.False(Shown("Music"));
        Assert.False(PlayerPrefs.HasKey("PlayerScore"));

        // The empty line sends no key; by the time it returns, the opening must have handed over
        // to EntranceHall with the player on (0.5, 0) facing up.
        string screen = Press("");
        Assert.Equal("EntranceHall", Scene);
        Assert.Contains("objects: Navy (-3.5, 2), Maya (-1.5, 2)", screen);
        Assert.Contains("player: (0.5, 0) Detective_Idle_Up", screen);
    }

    [Theory]
    [InlineData("left", -0.5f, 0, "Left")]
    [InlineData("right", 1.5f, 0, "Right")]
    [InlineData("up", 0.5f, 1, "Up")]
    [InlineData("down", 0.5f, -1, "Down")]
    public void ArrowsWalkOneTileWithTheCameraFollowing(string key, float x, float y, string facing)
    {
        // Each row starts on (0.5, 0), so one tile left ends on (-0.5, 0), and so on.
        ContinueIn("EntranceHall", 0.5f, 0);
        // Exactly one frame after the key press, the walk animation must already have started,
        // before the step is complete.
        Input.PressKey(key);
        Application.RunFrame();
        Assert.Equal("Detective_Walk_" + facing, Player.animator.state);

        Press("");
        // Once the step ends, the animation goes idle in the same facing, the distance goes from
        // ContinueIn's 7 to 8, and the camera sits on the player at z -10.
        Assert.Equal("Detective_Idle_" + facing, Player.animator.state);
        Assert.True(Player.transform.position == new Vector3(x, y, 0));
        Assert.Equal(8, Player.distanceTravelled);
        Assert.True(GameObject.Find("Main Camera").transform.position == new Vector3(x, y, -10));
    }

    [Theory]
    [InlineData("EntranceHall", -3.5f, 1, "Navy1", "Game1")]
    [InlineData("EntranceHall", -3.5f, 1, "Navy2", "Game2", "Puzzle1")]
    [InlineData("EntranceHall", 4.5f, 1, "Picture1", null)]
    [InlineData("EntranceHall", 6.5f, 1, "Picture2", null)]
    [InlineData("Study", -1.5f, -1, "MrsBlack2", "Game4")]
    [InlineData("Library", -5.5f, -3, "DrGrey1", "Game5")]
    [InlineData("Library", -3.5f, -3, "Book1", null)]
    [InlineData("Library", -1.5f, -3, "Book2", null)]
    [InlineData("Library", 0.5f, -3, "Book3", null)]
    [InlineData("LivingRoom", -3.5f, -3, "Telly1", "Game6")]
    [InlineData("LivingRoom", -1.5f, -3, "Instrument1", null)]
    [InlineData("LivingRoom", 0.5f, -3, "Painting1", null)]
    [InlineData("Kitchen", -5.5f, -3, "MrsBlack3", "Game8")]
    [InlineData("Kitchen", -3.5f, -3, "DrGrey2", "Game7")]
    [InlineData("Kitchen", -1.5f, -3, "Navy3", "Game9")]
    [InlineData("Kitchen", 2.5f, -3, "Chef1", "Game10")]
    [InlineData("Kitchen", 4.5f, -3, "Maya1", "Game11")]
    [InlineData("Attic", -5.5f, -3, "Wonder1", null)]
    [InlineData("Attic", -3.5f, -3, "Book5", null)]
    [InlineData("Attic", -1.5f, -3, "Book6", null)]
    [InlineData("Attic", 0.5f, -3, "Computer1", null)]
    [InlineData("EntranceHall", -3.5f, 1, "Navy1", "Game1", null, true)]
    public void EachHouseDialoguePlaysThroughItsObjectToTheEndAndRecordsItsFlag(string room, float x, float y, string script, string flag, string before = null, bool newlineAtEnd = false)
    {
        // Lines are read before EndWithNewline runs, so the last row expects the same count of
        // presses even after a trailing newline is added. Each line holds fields separated by '~';
        // the second is the text expected on line1.
        string[] lines = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Dialogue", room, script + ".txt")).Split('\n');
        if (newlineAtEnd)
        {
            EndWithNewline("Dialogue/" + room + "/" + script);
        }
        // Most rows need only Game1 to unlock their object; the before column replaces it, as with
        // Navy2, which needs Puzzle1.
        ContinueIn(room, x, y, before ?? "Game1");
        Assert.Contains("line1: " + lines[0].Split('~')[1], Press("z"));

        // After the opening press, one press per file line must be enough: the dialogue is still
        // open before each press and closed after the last.
        foreach (string line in lines)
        {
            Assert.True(Player.inDialogue);
            Press("z");
        }
        Assert.False(Player.inDialogue);
        Assert.False(Shown("DialogueBoxFrame"));
        // Rows with no flag look up "none", a key no dialogue records; passing null would make
        // Dictionary.ContainsKey throw.
        Assert.Equal(flag != null, Player.GameProgress.ContainsKey(flag ?? "none"));
    }

    [Theory]
    [InlineData("EntranceHall", -1.5f, 1, "EntranceHall", 1, "Game1")]
    [InlineData("EntranceHall", 2.5f, 1, "EntranceHall", 2, "Game2")]
    [InlineData("Study", 2.5f, -1, "Study", 3, null)]
    [InlineData("Library", 2.5f, -3, "Library", 4, null)]
    [InlineData("LivingRoom", 2.5f, -3, "Living Room", 5, null)]
    [InlineData("Kitchen", 6.5f, -3, "Kitchen", 6, null)]
    [InlineData("Attic", 2.5f, -3, "Attic", 7, null)]
    public void EachPuzzleShowsItsPointsAndARightAnswerScoresThemAndRecordsIt(string room, float x, float y, string folder, int number, string needed)
    {
        // The folder column differs from the scene name for the living room ("Living Room" against
        // LivingRoom); the points and the answer come from that folder's value.txt and answer.txt.
        ContinueIn(room, x, y, needed ?? "Game1");
        string puzzle = Path.Combine(AppContext.BaseDirectory, "Resources/Puzzles", folder, "Puzzle" + number);
        string points = File.ReadAllText(Path.Combine(puzzle, "value.txt"));
        string screen = Press("z");
        // The first press shows the puzzle's number and its points in black; the second shows the
        // puzzle image.
        Assert.Contains("PuzzleNumberImage: [PuzzleNumberImage]", screen);
        Assert.Contains("PuzzleValueText: " + points + " (colour 0, 0, 0)", screen);

        Assert.Contains("PuzzleImage: [PuzzleImage]", Press("z"));
        Press("type " + File.ReadAllText(Path.Combine(puzzle, "answer.txt")));
        // Return is pressed and 30 frames are run, during which the processing image must still be
        // on screen; only the following run shows the correct image.
        Input.PressKey("return");
        for (int frame = 0; frame < 30; frame++)
        {
            Application.RunFrame();
        }
        Assert.Contains("ProcessingImage: [ProcessingImage]", Host.Screen());
        Assert.Contains("CorrectImage: [CorrectImage]", Press(""));
        // The score is ContinueIn's 30 plus the file's points; with value 10, for example, it
        // becomes 40.
        Assert.Equal(30 + int.Parse(points), Player.score);
        Assert.True(Player.PuzzleProgress.ContainsKey("Puzzle" + number));

        // A further press closes the puzzle.
        Press("z");
        Assert.False(Player.inPuzzle);
    }

    [Fact]
    public void Door1PlaysMrsBlacksCutsceneAfterPuzzle2ThenLeadsToTheStudy()
    {
        // Door1 at (-0.5, 6) with Puzzle2 recorded: stepping up starts Mrs. Black's cutscene
        // instead of opening the door.
        ContinueIn("EntranceHall", -0.5f, 6, "Puzzle2");
        Press("up");
        Assert.True(Player.inCutscene);
        Assert.Contains("name: Mrs. Black", Press(""));

        // Three presses through the cutscene's dialogue and one empty run end it and record Game3;
        // the same step up then leads through to the Study.
        Press("z", "z", "z", "");
        Assert.False(Player.inCutscene);
        Assert.True(Player.GameProgress.ContainsKey("Game3"));

        Press("up");
        Assert.Equal("Study", Scene);
        Assert.Contains("player: (-5.5, -3)", Host.Screen());
    }

    [Fact]
    public void ADoorCarriesScoreDistanceStartDateAndProgressIntoTheNextRoom()
    {
        // Stepping through the Study door must keep ContinueIn's score 30 and distance 7; the step
        // into the door adds nothing to the distance.
        ContinueIn("Study", 5.5f, -3, "Game4", "Puzzle3");
        Press("down");
        Assert.Equal("Library", Scene);
        Assert.Contains("player: (-7.5, -4)", Host.Screen());
        Assert.Equal((30, 7, "01/12/2026"), (Player.score, Player.distanceTravelled, Player.startTime));
        Assert.True(Player.GameProgress.ContainsKey("Game4") && Player.PuzzleProgress.ContainsKey("Puzzle3"));
    }

    [Theory]
    [InlineData(12.5f, -8, 31.5f, -16)]
    [InlineData(37.5f, 19, 17.5f, 20)]
    [InlineData(48.5f, 5, 20.5f, -3)]
    public void APadSendsThePlayerToItsPairWhichSendsBackOnlyAfterAStep(float padX, float padY, float pairX, float pairY)
    {
        // The player starts one tile left of the pad, so a single step right lands on it. For the
        // first row, the pad at (12.5, -8) sends the player to (31.5, -16); stepping right to
        // (32.5, -16) and back left onto the pair sends them back to (12.5, -8).
        ContinueIn("Attic", padX - 1, padY);
        Press("right", "");
        Assert.True(Player.transform.position == new Vector3(pairX, pairY, 0));

        Press("right", "left");
        Assert.True(Player.transform.position == new Vector3(padX, padY, 0));
    }

    [Fact]
    public void PauseMenuSavesShowsTheBadgeAndSuspectsAndReturnsToTheTitle()
    {
        ContinueIn("Study", -2.5f, -3, "Game4");
        // Prefs are wiped after continuing, so the keys checked below can only come from the
        // menu's Save.
        PlayerPrefs.DeleteAll();
        Assert.Contains("SaveText: > Save", Press("c"));
        Press("z");
        Assert.Equal("Study", PlayerPrefs.GetString("PlayerScene"));
        Assert.Equal(-2.5f, PlayerPrefs.GetFloat("PlayerPosX"));
        Assert.Equal(1, PlayerPrefs.GetInt("Game4"));

        // The menu entries run Save, badge, suspects and Return to Menu; each opened panel is
        // closed again with x.
        string badge = Press("down", "z");
        Assert.Contains("scoreText: Score: 30", badge);
        Assert.Contains("distanceText: Distance travelled: 7", badge);
        Assert.Contains("startedText: Adventure started on 01/12/2026", badge);
        Assert.DoesNotContain("scoreText", Press("x"));
        Assert.Contains("SuspectList: [SuspectList]", Press("down", "z"));
        Assert.DoesNotContain("SuspectList", Press("x"));
        Assert.DoesNotContain("SaveText", Press("c"));
        Assert.False(Player.inMenu);

        // Reopened, the menu is expected to keep its last entry: from the suspect list one step
        // down reaches Return to Menu, which goes back to the title screen.
        Press("c", "down", "z");
        Assert.Equal("TitleScreen", Scene);
    }

    [Fact]
    public void ContinueInALaterRunRestoresTheSavedGame()
    {
        // Stepping right from (-5.5, -3) raises the distance to 8 before saving; Host.Start then
        // restarts the game on the same prefs file.
        ContinueIn("Library", -5.5f, -3, "Game4", "Game5", "Puzzle4");
        Press("right", "c", "z");
        Host.Start(prefsFile);

        Press("return", "z");
        Assert.Equal("Library", Scene);
        Assert.Contains("player: (-4.5, -3)", Host.Screen());
        Assert.Equal((30, 8, "01/12/2026"), (Player.score, Player.distanceTravelled, Player.startTime));
        // Assert.Equal compares the key sequences in order, so the flags must come back in the
        // order they were saved.
        Assert.Equal(new[] { "Game4", "Game5" }, Player.GameProgress.Keys);
        Assert.Equal(new[] { "Puzzle4" }, Player.PuzzleProgress.Keys);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MrBlackAfterPuzzle7SavesAndTheClosingCinematicPlaysItsDialoguesThenTheCredits(bool newlineAtEnd)
    {
        if (newlineAtEnd)
        {
            // With a trailing newline, CC1 must still end after the same presses and lead to the
            // credits.
            EndWithNewline("Dialogue/Cutscene/CC1");
        }
        ContinueIn("Study", 0.5f, -1, "Puzzle7");
        // Prefs are wiped after continuing, so the saved scene below proves that talking to Mr.
        // Black saved the game.
        PlayerPrefs.DeleteAll();
        Press("z");
        Assert.Equal("ClosingCinematic", Scene);
        Assert.Equal("Study", PlayerPrefs.GetString("PlayerScene"));

        Assert.Contains("line1: Mr. Black, I know who took the jewel.", Press(""));
        Assert.Contains("line1: Coal hid it in the attic to pay a debt.", Press("z", "z"));
        Assert.Contains("line1: Thank you, detective. The jewel is home.", Press("z", "z"));
        Press("z", "z");
        Assert.Equal("Credits", Scene);
    }

    [Fact]
    public void TheDetectiveWalksInTheCreditsWhichEndByQuitting()
    {
        // The scene change takes effect at the end of the frame, so the empty line that follows is
        // what loads the credits.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Credits");
        string screen = Press("", "right");
        Assert.Contains("player: (1.5, 0) Detective_Idle_Right", screen);
        Assert.Contains("CreditsText: A detective game. Thank you for playing!", screen);

        // Two further empty runs must not yet end the credits; two more must request the quit.
        Press("", "");
        Assert.False(Application.quitRequested);
        Press("", "");
        Assert.True(Application.quitRequested);
    }
}
