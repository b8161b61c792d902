/*
 * Drives Program.Run with scripted input lines and checks the printed state for the menus, the
 * camera, pausing, results and the yearly tile changes. Each test gets a fresh scene because Run
 * resets the engine's static state, and PlayGame seeds Random first so that each year's random
 * picks repeat. Seen checks that the expected lines appear in order, with other lines allowed
 * between them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // The main menu opens with New game selected.
    static readonly string[] NewGame = { "Submit", "" };

    /// <summary>
    /// Captures everything Run prints, Debug.Log output included, and splits it into lines; the
    /// split leaves an empty last entry.
    /// </summary>
    static string[] Play(params string[] lines)
    {
        var output = new StringWriter();
        System.Console.SetOut(output);
        Program.Run(new StringReader(string.Join("\n", lines) + "\n"));
        return output.ToString().Split('\n');
    }

    /// <summary>
    /// Seeding before Run fixes every Random.Range pick of that run, so the years and deals a test
    /// expects follow from its seed.
    /// </summary>
    static string[] PlayGame(int seed, params string[] lines)
    {
        Random.InitState(seed);
        return Play(NewGame.Concat(lines).ToArray());
    }

    static void Seen(string[] output, params string[] expected)
    {
        int at = 0;
        foreach (string line in expected)
        {
            // Each search starts after the previous match, so a match at index 4 makes the next
            // search begin at 5; IndexOf's -1 becomes 0 and fails the assert.
            at = System.Array.IndexOf(output, line, at) + 1;
            Assert.True(at > 0, line + " is not printed in its turn");
        }
    }

    [Fact]
    public void RightDragPansByTheOffsetFromThePressAndClampsBackAtTheBound()
    {
        // Mouse1 is held on every line, so all four frames are one drag from the press at 400,300,
        // and the last single pixel of movement moves the camera back from 101 to 74.52.
        string[] output = PlayGame(0, "Mouse1 mouse=400,300", "Mouse1 mouse=320,300", "Mouse1 mouse=-7600,300", "Mouse1 mouse=-7601,300");
        Seen(output, "camera 0,20,0 size 10", "camera 1,20,0 size 10", "camera 101,20,0 size 10", "camera 74.52,20,0 size 10");
    }

    [Fact]
    public void EachScrollNotchZoomsBy2StrictlyBetween0And30()
    {
        string[] output = PlayGame(0, Enumerable.Repeat("scroll=-1", 10).Concat(Enumerable.Repeat("scroll=1", 14)).ToArray());
        // The expected list is the load's size 10, nine rises to 28 (the tenth notch would reach
        // 30) and thirteen falls to 2 (the fourteenth would reach 0); a frame that changes nothing
        // prints no camera line.
        int[] sizes = Enumerable.Range(5, 10).Concat(Enumerable.Range(1, 13).Reverse()).Select(n => 2 * n).ToArray();
        Assert.Equal(sizes.Select(size => "camera 0,20,0 size " + size), output.Where(line => line.StartsWith("camera ")));
    }

    [Fact]
    public void VerticalWrapsAtBothEndsOneStepAPressAndHoverSelects()
    {
        // The second Vertical=-1 in a row is the same press and prints nothing, so the next step
        // waits until the empty line has released the axis.
        string[] output = Play("Vertical=1", "", "Vertical=-1", "Vertical=-1", "", "Vertical=-1", "hover=ExitGame");
        string[] selected = { "selected ExitGame", "selected NewGame", "selected HowTo", "selected ExitGame" };
        Assert.Equal(selected, output.Where(line => line.StartsWith("selected")));
    }

    [Fact]
    public void CreditsAndHowToOpenBackReturnsAndExitGameQuits()
    {
        string[] output = Play("", "hover=Credits", "Submit", "", "Mouse0", "hover=HowTo", "Submit", "", "Submit", "", "hover=ExitGame", "Submit", "", "hover=NewGame");
        Seen(output, "principal hidden", "credits shown", "principal shown", "credits hidden",
            "principal hidden", "howTo shown", "principal shown", "howTo hidden", "selected ExitGame");
        // ExitGame's Submit reaches Application.Quit, which ends Run's loop, so the hover=NewGame
        // line after it is never read.
        Assert.True(Engine.quit);
        Assert.NotEqual("selected NewGame", output.Last(line => line.StartsWith("selected")));
    }

    [Fact]
    public void EscapePausesAndResumesAndExitMenuLoadsMenuWithTimeRestored()
    {
        // With seed 2, the first ten seconds pass a year, Escape freezes time, the click on dirt
        // hex6 lands while paused, and the later Escape and ExitMenu lines resume, pause again and
        // return to the menu.
        string[] output = PlayGame(2, "wait=10", "Escape", "wait=10", "click=hex6", "Escape", "", "Escape", "hover=ExitMenu", "Submit", "");
        Seen(output, "scene World_Map", "year: Year: 2023", "timeScale 0", "pause shown", "timeScale 1", "pause hidden",
            "timeScale 0", "pause shown", "selected ExitMenu", "scene Menu", "timeScale 1");
        // Frozen time passes no year, and a paused game takes no click.
        Assert.DoesNotContain("year: Year: 2024", output);
        Assert.DoesNotContain("hex6 tree", output);
    }

    [Fact]
    public void YearsDealTreesAndRainThatThePlayerPlantsAndRainsOnBurningHexes()
    {
        // Both clicked hexes are dirt; the first click takes the only dealt tree, so hex7's click
        // finds the list empty, and year two's rain puts out the burning hex4.
        string[] output = PlayGame(2, "wait=10", "click=hex6", "click=hex7", "wait=10", "click=hex4");
        Seen(output, "nextItem: Next tree: Pine", "itemsLeft: Trees left: 1", "year: Year: 2023", "hex12 city",
            "nextItem: Next tree: Empty", "itemsLeft: Trees left: 0", "hex6 tree",
            "year: Year: 2024", "clouds: 1", "hex4 burn", "clouds: 0", "hex4 tree");
        // Dirt stays dirt when the deck is empty.
        Assert.DoesNotContain("hex7 tree", output);
    }

    [Fact]
    public void CityWinOpensPerdisteWithAQuoteAndOnlyExitMenuLeavesIt()
    {
        // With seed 6, six years bring the city to 8 of 16 tiles, and the Escapes after that open
        // no pause canvas over the result.
        string[] output = PlayGame(6, Enumerable.Repeat("wait=10", 6).Concat(new[] { "", "Escape", "", "Escape", "Submit", "" }).ToArray());
        Seen(output, "timeScale 0", "perdiste shown", "city = 0.5", "selected perdisteExit", "scene Menu", "timeScale 1");
        Assert.Single(output, line => line.StartsWith("perdisteQuote: \""));
        Assert.DoesNotContain("pause shown", output);
        Assert.DoesNotContain("ganaste shown", output);
    }

    [Fact]
    public void NatureWinOpensGanasteWithAQuote()
    {
        string clickEveryHex = string.Join(" ", Enumerable.Range(0, 16).Select(i => "click=hex" + i));
        // Each of the eight years clicks all sixteen tiles, so every dealt tree is planted and
        // every cloud is spent on a burning tile.
        string[] output = PlayGame(6, Enumerable.Repeat(new[] { "wait=10", clickEveryHex }, 8).SelectMany(year => year).ToArray());
        Seen(output, "timeScale 0", "ganaste shown", "selected ganasteExit");
        Assert.Single(output, line => line.StartsWith("ganasteQuote: \""));
        Assert.DoesNotContain("perdiste shown", output);
    }

    [Fact]
    public void ContinueResumesTheGame()
    {
        string[] output = PlayGame(0, "Escape", "", "Submit", "", "wait=10", "Escape");
        Seen(output, "pause shown", "Continue", "timeScale 1", "pause hidden", "year: Year: 2023", "timeScale 0", "pause shown");
    }
}
