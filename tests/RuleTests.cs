/*
 * Pins down the rules behind the jobs, one class per area: dialogue paging, puzzle answers and
 * gates, door gates, talking range, saving and continuing, menu wrapping and blocked steps. Each
 * class inherits GameTest, so every test starts on the title screen with a fresh prefs file. Most
 * tests enter a room through ContinueIn (score 30, distance 7) and then reach their case by moving
 * the player with Place or by setting progress flags directly. The numbers asserted are those
 * baselines plus what the rule adds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, area by area.
/// </summary>
public class DialogueRuleTests : GameTest
{
    [Fact]
    public void ASpeakerFillsTwoLinesABoxAThirdOrANewSpeakerStartsAgainAndOnlyTheLastLineEndsIt()
    {
        // Navy1 traced press by press: the first line fills line1 alone, the second fills line2,
        // and the third, from the same speaker, starts a new box. The fourth, from Detective
        // Emerald, starts again, and a fifth press ends the dialogue.
        ContinueIn("EntranceHall", -3.5f, 1);
        Press("z");
        Text line1 = GameObject.Find("line1").GetComponent<Text>();
        Text line2 = GameObject.Find("line2").GetComponent<Text>();
        Assert.Equal(("Good evening, detective. I am Valet Navy.", ""), (line1.text, line2.text));
        Press("z");
        Assert.Equal(("Good evening, detective. I am Valet Navy.", "The Blacks are expecting you upstairs."), (line1.text, line2.text));
        Press("z");
        Assert.Equal(("Maya has a riddle for you before you go.", ""), (line1.text, line2.text));
        string screen = Press("z");
        Assert.Equal(("Thank you, Navy. I will speak with her.", ""), (line1.text, line2.text));
        Assert.Contains("name: Detective Emerald", screen);
        Assert.True(Player.inDialogue);

        Press("z");
        Assert.False(Player.inDialogue);
    }

    [Fact]
    public void NarrationHidesTheNameBox()
    {
        // The picture at (4.5, 1) opens with narration, so no name box is shown; the next line has
        // a speaker and shows the name.
        ContinueIn("EntranceHall", 4.5f, 1);
        string screen = Press("z");
        Assert.Contains("line1: A portrait of the Black family, dusty and old.", screen);
        Assert.False(Shown("NameboxFrame"));
        Assert.Contains("name: Picture", Press("z"));
    }
}

public class PuzzleRuleTests : GameTest
{
    /// <summary>
    /// Only the first row is right: removing case and spaces turns "C lo CK" into clock. "c", a
    /// prefix of it, and the empty string both fail.
    /// </summary>
    [Theory]
    [InlineData("C lo CK", true)]
    [InlineData("clack", false)]
    [InlineData("c", false)]
    [InlineData("", false)]
    public void AnAnswerIsJudgedWithoutCaseOrSpacesAndAWrongPartialOrEmptyOneScoresNothing(string answer, bool right)
    {
        ContinueIn("EntranceHall", -1.5f, 1, "Game1");
        // The answer is typed and submitted in one call, and the result image must already be on
        // screen when it returns.
        string screen = Press("z", "z", "type " + answer, "return");
        Assert.Contains(right ? "CorrectImage: [CorrectImage]" : "IncorrectImage: [IncorrectImage]", screen);
        // A right answer to Puzzle1 raises 30 to 40.
        Assert.Equal(right ? 40 : 30, Player.score);
        Assert.Equal(right, Player.PuzzleProgress.ContainsKey("Puzzle1"));
    }

    [Fact]
    public void SolvingAgainAddsThePointsAgainButRecordsThePuzzleOnce()
    {
        // Puzzle2 is solved with apple twice; 30 plus two lots of 15 gives 60, but the progress
        // dictionary holds the key only once.
        ContinueIn("EntranceHall", 2.5f, 1, "Game2");
        Press("z", "z", "type apple", "return", "z", "z", "z", "type apple", "return", "z");
        Assert.Equal(60, Player.score);
        Assert.Equal(new[] { "Puzzle2" }, Player.PuzzleProgress.Keys);
    }

    [Theory]
    [InlineData("EntranceHall", -1.5f, 1)]
    [InlineData("EntranceHall", 2.5f, 1)]
    [InlineData("Study", 0.5f, -1)]
    public void MayaFruitBowlAndMrBlackDoNothingBeforeTheirFlag(string room, float x, float y)
    {
        // No flags are passed, so each object is tried with no progress at all; staying in the
        // same scene also covers Mr. Black, whose later action changes scene.
        ContinueIn(room, x, y);
        string screen = Press("z");
        Assert.Equal(room, Scene);
        Assert.False(Player.inPuzzle);
        Assert.DoesNotContain("PuzzleNumberImage", screen);
    }
}

public class DoorRuleTests : GameTest
{
    [Theory]
    [InlineData("Study", 5.5f, -3, "Library", -7.5f, -4, "Game4")]
    [InlineData("Library", -2.5f, -4, "LivingRoom", 6.5f, -4, "Puzzle4 Game5")]
    [InlineData("LivingRoom", -5.5f, -4, "Kitchen", -5.5f, -4, "Game6 Puzzle5")]
    [InlineData("Kitchen", 0.5f, -4, "Attic", -6.5f, -4, "Game7 Game8 Game9 Game10 Game11 Puzzle6")]
    public void ADoorRefusesWhileAnyFlagItNeedsIsMissing(string room, float x, float y, string next, float nextX, float nextY, string flags)
    {
        ContinueIn(room, x, y);
        string[] needed = flags.Split(' ');
        // Each pass leaves out one needed flag and sets all the others, so every flag is shown to
        // be required on its own.
        foreach (string missing in needed)
        {
            // SetProgress clears both dictionaries first, so no flag from an earlier pass is left
            // behind.
            SetProgress(needed.Where(flag => flag != missing));
            Press("down");
            Assert.Equal(room, Scene);
        }
        SetProgress(needed);
        Press("down");
        Assert.Equal(next, Scene);
        // With every flag set, the door leads to the next room and puts the player on that room's
        // entry tile.
        Assert.True(Player.transform.position == new Vector3(nextX, nextY, 0));
    }

    [Theory]
    [InlineData("Study", -5.5f, -3, "EntranceHall", -0.5f, 6)]
    [InlineData("Library", -7.5f, -4, "Study", 5.5f, -3)]
    [InlineData("LivingRoom", 6.5f, -4, "Library", -2.5f, -4)]
    [InlineData("Kitchen", -5.5f, -4, "LivingRoom", -5.5f, -4)]
    [InlineData("Attic", -6.5f, -4, "Kitchen", 0.5f, -4)]
    public void AnUngatedDoorLeadsToItsRoom(string room, float x, float y, string next, float nextX, float nextY)
    {
        // No flags are set, so these doors open without any progress.
        ContinueIn(room, x, y);
        Press("down");
        Assert.Equal(next, Scene);
        Assert.True(Player.transform.position == new Vector3(nextX, nextY, 0));
    }

    [Fact]
    public void Door1DoesNothingBeforePuzzle2()
    {
        // Game1 and Game2 are recorded but Puzzle2 is not: stepping up neither starts the cutscene
        // nor creates its timeline.
        ContinueIn("EntranceHall", -0.5f, 6, "Game1", "Game2");
        Press("up");
        Assert.False(Player.inCutscene);
        Assert.False(Shown("Timeline"));
        Assert.Equal("EntranceHall", Scene);
    }

    /// <summary>
    /// Routes each flag by name: those starting with "Game" go to GameProgress, all others to
    /// PuzzleProgress.
    /// </summary>
    static void SetProgress(IEnumerable<string> flags)
    {
        Player.GameProgress.Clear();
        Player.PuzzleProgress.Clear();
        foreach (string flag in flags)
        {
            (flag.StartsWith("Game") ? Player.GameProgress : Player.PuzzleProgress)[flag] = true;
        }
    }
}

public class TalkingRuleTests : GameTest
{
    /// <summary>
    /// The speaker stands at (-3.5, 2). The first two rows share a position one tile below it and
    /// differ only in facing. Half a tile above still talks, but one and a half tiles below does
    /// not.
    /// </summary>
    [Theory]
    [InlineData(0, -1, 0, true)]
    [InlineData(0, -1, 2, false)]
    [InlineData(1, 0, 3, true)]
    [InlineData(0, 0.5f, 2, true)]
    [InlineData(0, -1.5f, 0, false)]
    public void TalkingNeedsTheNextTileOrHalfATileWhileFacingTheSpeaker(float dx, float dy, int direction, bool talks)
    {
        ContinueIn("EntranceHall", 0.5f, 0);
        Place(-3.5f + dx, 2 + dy, direction);
        Press("z");
        Assert.Equal(talks, Player.inDialogue);
    }

    [Fact]
    public void DoorsAlsoOpenFromOneAndAHalfTilesBelow()
    {
        // The player is placed half a tile lower than the (-0.5, 6) spot the Door1 tests start
        // from, and the cutscene must still begin.
        ContinueIn("EntranceHall", 0.5f, 0, "Puzzle2");
        Place(-0.5f, 5.5f, Player.UP);
        Press("up");
        Assert.True(Player.inCutscene);
    }
}

public class SavingRuleTests : GameTest
{
    [Fact]
    public void SavingFloorsXToAHalfRoundsYAndSavesEveryFlagAsReached()
    {
        // From (2.9, 2.6), x is floored to the half below, giving 2.5, and y is rounded, giving 3.
        ContinueIn("EntranceHall", 0.5f, 0);
        Place(2.9f, 2.6f, Player.UP);
        // A flag set to false is still saved as 1, because the save records each key that is
        // present.
        Player.GameProgress["Game1"] = false;
        Press("c", "z");
        Assert.Equal((2.5f, 3f), (PlayerPrefs.GetFloat("PlayerPosX"), PlayerPrefs.GetFloat("PlayerPosY")));
        Assert.Equal(1, PlayerPrefs.GetInt("Game1"));
    }

    [Theory]
    [InlineData("PlayerPosX")]
    [InlineData("PlayerPosY")]
    [InlineData("PlayerScore")]
    [InlineData("StartTime")]
    [InlineData("DistanceTravelled")]
    public void AContinuedGameRestoresNothingWhenAnyOfTheFiveKeysIsMissing(string missing)
    {
        // Four of the five keys are written, leaving out the one under test. PlayerScene is always
        // set, so the Library still loads, but the player is placed on its entry tile (-7.5, -4)
        // with score and distance at 0.
        if (missing != "PlayerPosX")
        {
            PlayerPrefs.SetFloat("PlayerPosX", -5.5f);
        }
        if (missing != "PlayerPosY")
        {
            PlayerPrefs.SetFloat("PlayerPosY", -3);
        }
        if (missing != "PlayerScore")
        {
            PlayerPrefs.SetInt("PlayerScore", 30);
        }
        if (missing != "StartTime")
        {
            PlayerPrefs.SetString("StartTime", "01/12/2026");
        }
        if (missing != "DistanceTravelled")
        {
            PlayerPrefs.SetInt("DistanceTravelled", 7);
        }
        PlayerPrefs.SetString("PlayerScene", "Library");
        Press("return", "z");
        Assert.Equal("Library", Scene);
        Assert.True(Player.transform.position == new Vector3(-7.5f, -4, 0));
        Assert.Equal((0, 0), (Player.score, Player.distanceTravelled));
    }

    [Fact]
    public void ReturnToMenuDropsTheCarriedStateSoContinueAndNewGameStartFromThePrefs()
    {
        ContinueIn("Study", 5.5f, -3, "Game4");
        // Traced: down goes through the Study door to the Library at (-7.5, -4), and right steps
        // to (-6.5, -4) with distance 8, which is saved. The menu is closed, then right steps to
        // (-5.5, -4), and up from Save picks Return to Menu. Continue must then load the saved
        // (-6.5, -4) and 8, not the carried position.
        Press("down", "right", "c", "z", "c", "right", "c", "up", "z", "return", "z");
        Assert.Equal("Library", Scene);
        Assert.True(Player.transform.position == new Vector3(-6.5f, -4, 0));
        Assert.Equal(8, Player.distanceTravelled);

        // Back to the title and New Game: the entrance hall starts at (0.5, 0) with score 0,
        // dropping ContinueIn's 30.
        Press("c", "up", "z", "return", "down", "z", "");
        Assert.Equal("EntranceHall", Scene);
        Assert.True(Player.transform.position == new Vector3(0.5f, 0, 0));
        Assert.Equal(0, Player.score);
    }
}

public class MenuRuleTests : GameTest
{
    [Fact]
    public void BothMenusWrapAtEachEnd()
    {
        // On the title menu, up from Continue wraps to Quit and down from Quit wraps back; the
        // pause menu wraps in the same way between Save and Return to Menu.
        Assert.Contains("Quit: Quit (colour 1, 1, 0)", Press("return", "up"));
        Assert.Contains("ContinueGame: Continue (colour 1, 1, 0)", Press("down"));
        Press("x");
        ContinueIn("Study", -2.5f, -3);
        Assert.Contains("ReturnText: > Return to Menu", Press("c", "up"));
        Assert.Contains("SaveText: > Save", Press("down"));
    }

    [Fact]
    public void ContinueWithoutASaveStaysOnTheMenu()
    {
        // Without saved keys, Continue leaves the game on the title menu.
        Press("return", "z");
        Assert.Equal("TitleMenu", Scene);
    }
}

public class MovementRuleTests : GameTest
{
    [Fact]
    public void ABlockedStepTurnsThePlayerButNeitherMovesNorCounts()
    {
        // Navy stands on (-3.5, 2), so the step left is blocked: the player turns left, stays on
        // (-2.5, 2) and the distance stays at 7.
        ContinueIn("EntranceHall", -2.5f, 2);
        Assert.Contains("player: (-2.5, 2) Detective_Idle_Left", Press("left"));
        Assert.Equal(7, Player.distanceTravelled);
    }
}
