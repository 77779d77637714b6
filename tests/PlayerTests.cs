// Each test starts the player afresh on a new data folder, types its commands, and reads what the
// player prints, as a user of the player would.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The tests share no state, and each makes its own folder with NewFolder. The tests that call Play
/// twice on one folder check what the player keeps between runs: the sign-in, unlocked levels and
/// the death count.
/// </summary>
public class PlayerTests
{
    /// <summary>
    /// Each call gives a fresh, empty folder under the system temp path, so no test reads another
    /// test's saved data.
    /// </summary>
    static string NewFolder() => Directory.CreateTempSubdirectory("rope-game-").FullName;

    /// <summary>
    /// Runs player.dll from beside the test assembly under the dotnet host, with --data set to the
    /// given folder, and returns everything the player wrote to standard output.
    /// </summary>
    static string Play(string data, params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "player.dll"));
        start.ArgumentList.Add("--data");
        start.ArgumentList.Add(data);
        using Process player = Process.Start(start);
        // All commands go in at once, one per line, with a final newline so the last command is a
        // complete line.
        player.StandardInput.Write(string.Join("\n", commands) + "\n");
        // Closing input gives the player end of input, and ReadToEnd below returns only once the
        // player's output closes.
        player.StandardInput.Close();
        // Output is read to the end before WaitForExit, so the player cannot block on a full
        // output pipe while the test waits for it to exit.
        string output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        return output;
    }

    // What each show command printed, in order.
    static string[] Screens(string output) => output.Split("\n> ").Where(block => block.StartsWith("show")).ToArray();

    /// <summary>
    /// Matches a line that, after any leading spaces, starts with the exact name and then " (". For
    /// example, "Head" matches "  Head (0.00, ..." but not "HeadBand (". Regex.Escape keeps the
    /// brackets in names like Manikin(Clone) from acting as regex groups.
    /// </summary>
    static bool Shows(string screen, string name) => Regex.IsMatch(screen, "^ *" + Regex.Escape(name) + " \\(", RegexOptions.Multiline);

    static float[] Position(string screen, string name)
    {
        // The three groups are the first three numbers in brackets after the name, so "  Figure
        // (1.50, -2.00, 0.00)" gives [1.5, -2, 0].
        Match m = Regex.Match(screen, "^ *" + Regex.Escape(name) + @" \(([-\d.]+), ([-\d.]+), ([-\d.]+)\)", RegexOptions.Multiline);
        // If the name is absent, each group's value is empty, so float.Parse throws and fails the
        // test.
        return new[] { 1, 2, 3 }.Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
    }

    [Fact]
    public void StartShowsTheMenuAndSignsInOnlyOnTheFirstStart()
    {
        string data = NewFolder();
        string first = Play(data, "show");
        // Screens(first)[0] is the block printed for the first echoed show command.
        string screen = Screens(first)[0];
        Assert.True(Shows(screen, "MenuCanvas") && Shows(screen, "Manikin(Clone)"));
        foreach (string hidden in new[] { "SelectLevelsCanvas", "GameCanvas", "PausaCanvas", "GameOverCanvas", "Info", "QuitPanel" })
            Assert.False(Shows(screen, hidden), hidden);
        Assert.Contains("Signed in!", first);
        // A run with no commands still starts and stops the player, which is enough to see its
        // start-up messages.
        string second = Play(data);
        Assert.Contains("already showed", second);
        Assert.DoesNotContain("signed in", second, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void PlayOpensTheLevelSelectAndRemovesTheMenuCharacter()
    {
        string screen = Screens(Play(NewFolder(), "click GameManager Play", "wait 0.2", "show"))[0];
        Assert.True(Shows(screen, "SelectLevelsCanvas"));
        Assert.False(Shows(screen, "MenuCanvas") || Shows(screen, "Manikin(Clone)"));
    }

    [Fact]
    public void Level1AlwaysSpawnsAndALockedLevelChangesNothing()
    {
        // Level2 is clicked while still locked, and the first show comes before Level1 is clicked,
        // so screens[0] is the state after the locked click only.
        string output = Play(NewFolder(), "click GameManager Play", "click MenuAnim Level2", "show", "click MenuAnim Level1", "show");
        string[] screens = Screens(output);
        Assert.Contains("\nLocked\n", output);
        Assert.True(Shows(screens[0], "SelectLevelsCanvas"));
        Assert.False(Shows(screens[0], "Level2(Clone)") || Shows(screens[0], "GameCanvas"));
        Assert.True(Shows(screens[1], "Level1(Clone)") && Shows(screens[1], "GameCanvas"));
    }

    [Fact]
    public void LandingOnTheSpongeCompletesTheLevelAndUnlocksTheNext()
    {
        string data = NewFolder();
        string output = Play(data, "click GameManager Play", "click MenuAnim Level1", "touch Head Sponge", "wait 3", "show", "wait 2", "show");
        string[] screens = Screens(output);
        int landing = output.IndexOf("sound: landing");
        // IndexOf gives -1 for missing text, so landing must be positive and below both later
        // indexes; a missing landing, Completato or completed line fails the check.
        Assert.True(landing > 0 && landing < output.IndexOf("Completato text") && landing < output.IndexOf("sound: completed"));
        Assert.Matches("CompletedText .* alpha 1\\.0", screens[0]);
        Assert.True(Shows(screens[1], "SelectLevelsCanvas"));
        Assert.False(Shows(screens[1], "Level1(Clone)"));
        Assert.Matches("Level2 .* sprite Unlocked2", screens[1]);
        // A second run on the same folder shows that the unlock was saved.
        Assert.Matches("Level2 .* sprite Unlocked2", Screens(Play(data, "click GameManager Play", "show"))[0]);
    }

    [Fact]
    public void TheWheelBreaksTheHeadFailsTheLevelAndCountsADeath()
    {
        string data = NewFolder();
        // The four shows fall 0, 1, 2.45 and 3.05 seconds after the hit.
        string output = Play(data, "click GameManager Play", "click MenuAnim Level1", "touch Head Wheel", "show",
            "wait 1", "show", "wait 1.45", "show", "wait 0.6", "show");
        string[] screens = Screens(output);
        Assert.Contains("sound: crack", output);
        Assert.True(Shows(screens[0], "BloodSplash(Clone)") && !Shows(screens[0], "Head"));
        Assert.True(Shows(screens[1], "BloodSplash(Clone)"));
        Assert.Matches("FailedText .* alpha 1\\.0", screens[1]);
        Assert.False(Shows(screens[2], "BloodSplash(Clone)"));
        // The pattern accepts a negative alpha or exactly 0.00 as printed, meaning the message has
        // faded out.
        Assert.Matches("FailedText .* alpha (-|0\\.00)", screens[2]);
        Assert.True(Shows(screens[3], "SelectLevelsCanvas") && !Shows(screens[3], "Level1(Clone)"));
        Assert.Matches("DeadText .* text \"1\"", screens[3]);
        // A new run on the same folder still prints one death, so the count was saved.
        Assert.Matches("DeadText .* text \"1\"", Screens(Play(data, "click GameManager Play", "show"))[0]);
    }

    [Fact]
    public void ATapPushesTheFigureAwayAndTheCameraFollowsIt()
    {
        string[] screens = Screens(Play(NewFolder(), "click GameManager Play", "click MenuAnim Level1", "show", "tap 200 1500", "wait 0.5", "show"));
        float[] before = Position(screens[0], "Figure"), after = Position(screens[1], "Figure");
        // The tap at (200, 1500) must move the figure right and down by more than half a unit
        // each. The distance check that follows expects 50 × 0.5 s = 25 units, give or take 0.5.
        Assert.True(after[0] > before[0] + 0.5f && after[1] < before[1] - 0.5f);
        // The push is pushPower 50 a second in the plane, whatever z the camera stands at.
        Assert.InRange(Math.Sqrt(Math.Pow(after[0] - before[0], 2) + Math.Pow(after[1] - before[1], 2)), 24.5, 25.5);
        // Compares the printed two-decimal values: the camera sits at the figure's x and y and 10
        // units lower in z.
        Assert.Equal(new[] { after[0], after[1], after[2] - 10 }, Position(screens[1], "Camera"));
    }

    [Fact]
    public void TheEyeGrowsOnEyeBigAndShrinksBackOnEyeSmall()
    {
        // Each touch is followed by a one-second wait before its show, and the pair checks the
        // scale going from 0.10 up to 0.18 and back, on all three axes.
        string[] screens = Screens(Play(NewFolder(), "click GameManager Play", "click MenuAnim Level1",
            "touch Eye EyeBig", "wait 1", "show", "touch Eye EyeSmall", "wait 1", "show"));
        Assert.Matches(@"Eye .* scale \(0\.18, 0\.18, 0\.18\)", screens[0]);
        Assert.Matches(@"Eye .* scale \(0\.10, 0\.10, 0\.10\)", screens[1]);
    }

    [Fact]
    public void EscapeInALevelPausesTimeUntilResume()
    {
        // Escape comes right after the sponge landing, so five seconds of paused waiting must not
        // complete the level. The Completato line may appear only after the echoed resume command.
        string output = Play(NewFolder(), "click GameManager Play", "click MenuAnim Level1", "touch Head Sponge",
            "key Escape", "wait 5", "show", "click GameManager ResumeGamefromPause", "wait 3", "show");
        string[] screens = Screens(output);
        Assert.True(Shows(screens[0], "PausaCanvas"));
        Assert.False(Shows(screens[1], "PausaCanvas"));
        Assert.True(output.IndexOf("Completato text") > output.IndexOf("> click GameManager ResumeGamefromPause"));
        // A second run checks that Escape still pauses the level when sound is muted.
        Assert.True(Shows(Screens(Play(NewFolder(), "click GameManager Mute", "click GameManager Play", "click MenuAnim Level1",
            "wait 0.2", "key Escape", "show"))[0], "PausaCanvas"), "muted");
    }

    [Fact]
    public void BackToTheMenuFromThePauseRemovesTheLevelAndBringsTheCharacterBack()
    {
        // Escape opens the pause, and BacktoMenu is clicked from there; the screen must then hold
        // the menu and character with no level, rope or pause canvas left.
        string screen = Screens(Play(NewFolder(), "click GameManager Play", "click MenuAnim Level1", "wait 0.2", "key Escape",
            "click GameManager BacktoMenu", "show"))[0];
        Assert.True(Shows(screen, "MenuCanvas") && Shows(screen, "Manikin(Clone)"));
        Assert.False(Shows(screen, "Level1(Clone)") || Shows(screen, "Rope") || Shows(screen, "PausaCanvas"));
    }

    [Fact]
    public void EscapeOnTheLevelSelectOpensTheQuitPanel()
    {
        // There are three show commands but two screens, because after Yes the player stops before
        // the last show runs.
        string[] screens = Screens(Play(NewFolder(), "click GameManager Play", "key Escape", "show", "click GameManager No", "show",
            "click GameManager Yes", "show"));
        Assert.Equal(2, screens.Length);
        Assert.True(Shows(screens[0], "QuitPanel"));
        Assert.False(Shows(screens[1], "QuitPanel"));
    }

    [Fact]
    public void MuteSilencesTheClicksAndShowsTheOffSprite()
    {
        string output = Play(NewFolder(), "click GameManager Mute", "click GameManager Openinfo", "show", "click GameManager Mute", "show");
        // Splitting on the echoed Mute command puts the Openinfo output in parts[1], which must
        // have no click. parts[2] holds what followed the second Mute, which unmutes, so a click
        // must appear there.
        string[] parts = output.Split("> click GameManager Mute"), screens = Screens(output);
        Assert.DoesNotContain("sound: click", parts[1]);
        Assert.Contains("sound: click", parts[2]);
        Assert.Matches("MuteButton .* sprite SoundOff", screens[0]);
        Assert.Matches("MuteButton .* sprite SoundOn", screens[1]);
        // A completed level leaves the mute button's state alone.
        output = Play(NewFolder(), "click GameManager Mute", "click GameManager Play", "click MenuAnim Level1", "touch Head Sponge",
            "wait 5", "click GameManager BacktoMenu", "click GameManager Mute", "show");
        // Index 2 again is the output after the second Mute. That is the state the mute button
        // held through the whole completed level.
        Assert.Contains("sound: click", output.Split("> click GameManager Mute")[2]);
        Assert.Matches("MuteButton .* sprite SoundOn", Screens(output)[0]);
    }

    [Fact]
    public void InfoOpensAndCloses()
    {
        string[] screens = Screens(Play(NewFolder(), "click GameManager Openinfo", "show", "click GameManager CloseInfo", "show"));
        Assert.True(Shows(screens[0], "Info"));
        Assert.False(Shows(screens[1], "Info"));
    }

    [Fact]
    public void EachLinkOpensItsOwnAddress()
    {
        // Only lines starting with OpenURL are compared, in order, so each button must open
        // exactly one address in the order clicked.
        string output = Play(NewFolder(), "click GameManager PPolicy", "click GameManager FB", "click GameManager TT",
            "click GameManager IG", "click GameManager Youtube", "click GameManager RateGame");
        Assert.Equal(new[]
        {
            "OpenURL http://privacy.example/privacypolicy/",
            "OpenURL fb://page/0000000000000000",
            "OpenURL https://twitter.com/ExampleStudio",
            "OpenURL https://www.instagram.com/examplestudio",
            "OpenURL https://www.youtube.com/channel/YOUR_CHANNEL_ID?sub_confirmation=1",
            "OpenURL https://play.google.com/store/apps/details?id=com.example.stickmanropeescape",
        }, output.Split('\n').Where(line => line.StartsWith("OpenURL ")));
    }

    [Fact]
    public void ShareWritesTheScreenshotAndStartsTheChooserWithIt()
    {
        string data = NewFolder();
        // The screenshot is looked for in the data folder itself after a 1.1-second wait.
        string output = Play(data, "click GameManager Share", "wait 1.1");
        string file = Path.Combine(data, "screenshot.png");
        Assert.True(File.Exists(file));
        Assert.Contains("putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + file + "))", output);
        Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, I got the stickman down the ropes, can you?)", output);
        Assert.Contains("currentActivity.startActivity(android.content.Intent.createChooser(android.content.Intent", output);
    }

    [Fact]
    public void CompletingLevel5UnlocksTheFirstAchievement()
    {
        // Each of levels 1 to 5 is opened, landed on the sponge and given five seconds. The
        // achievements list is shown once just before level 5 and once after it, so the two lines
        // must read none and then ACHIEVEMENT_ID_1.
        var commands = new List<string> { "click GameManager Play" };
        for (int level = 1; level <= 5; level++)
        {
            if (level == 5) commands.Add("click Pservices Achievements");
            commands.AddRange(new[] { "click MenuAnim Level" + level, "touch Head Sponge", "wait 5" });
        }
        commands.Add("click Pservices Achievements");
        string[] shown = Play(NewFolder(), commands.ToArray()).Split('\n').Where(line => line.Contains("achievements unlocked")).ToArray();
        Assert.Equal(new[] { "[Play Games] achievements unlocked: none", "[Play Games] achievements unlocked: ACHIEVEMENT_ID_1" }, shown);
    }

    [Fact]
    public void TheBowManagerSpawnsLevel1AndClearsOldRagdolls()
    {
        // The shows come after Play, 1.9 and 2.1 seconds after Liv1, 2.1 seconds after a second
        // Liv1, and after BackToMenu. The Ragdoll must appear between 1.9 and 2.1 seconds.
        string[] screens = Screens(Play(NewFolder(), "click GameManagerControll Play", "show", "click GameManagerControll Liv1", "wait 1.9", "show",
            "wait 0.2", "show", "click GameManagerControll Liv1", "wait 2.1", "show", "click GameManagerControll BackToMenu", "show"));
        Assert.True(Shows(screens[0], "CanvasLivelli") && !Shows(screens[0], "CanvasMenu"));
        Assert.True(Shows(screens[1], "Bow") && !Shows(screens[1], "BowLevel1(Clone)"));
        Assert.True(Shows(screens[2], "Ragdoll"));
        // Exactly one Ragdoll line means the second Liv1 replaced the old ragdoll instead of
        // adding another.
        Assert.Single(Regex.Matches(screens[3], "^ *Ragdoll \\(", RegexOptions.Multiline));
        Assert.True(Shows(screens[4], "CanvasMenu"));
    }

    [Fact]
    public void TheArrowDestroysALinkAndTheRagdollItHits()
    {
        // The arrow's hits remove Link1 and the ragdoll, while Link2 and the arrow itself stay.
        // The expected text below must appear in the output.
        string output = Play(NewFolder(), "click GameManagerControll Liv1", "wait 2.1", "touch Arrow Link1", "touch Arrow Ragdoll", "show");
        string screen = Screens(output)[0];
        Assert.Contains("litari u kput", output);
        Assert.False(Shows(screen, "Link1") || Shows(screen, "Ragdoll"));
        Assert.True(Shows(screen, "Link2") && Shows(screen, "Arrow"));
    }

    [Fact]
    public void TheHeadBreaksOnlyOnce()
    {
        // Two wheel hits in a row must print "blood dead" once and count a single death.
        string output = Play(NewFolder(), "click GameManager Play", "click MenuAnim Level1", "touch Head Wheel", "touch Head Wheel", "wait 3", "show");
        Assert.Single(Regex.Matches(output, "blood dead"));
        Assert.Matches("DeadText .* text \"1\"", Screens(output)[0]);
    }

    [Fact]
    public void AfterTheSpongeCountdownTheWheelNoLongerFails()
    {
        // The wheel hit comes 2.05 seconds after the sponge landing, and the level must still
        // complete with no blood.
        string output = Play(NewFolder(), "click GameManager Play", "click MenuAnim Level1", "touch Head Sponge", "wait 2.05",
            "touch Head Wheel", "wait 4", "show");
        Assert.DoesNotContain("blood dead", output);
        Assert.Matches("Level2 .* sprite Unlocked2", Screens(output)[0]);
    }

    [Fact]
    public void EscapeDoesNotPauseOverTheFailedOrTheCompletedMessage()
    {
        // Escape is pressed one second into the failed message, and again three seconds after a
        // later sponge landing. Neither screen may show the pause canvas, and the second must
        // still show the level.
        string[] screens = Screens(Play(NewFolder(), "click GameManager Play", "click MenuAnim Level1", "touch Head Wheel", "wait 1",
            "key Escape", "show", "wait 2", "click MenuAnim Level1", "touch Head Sponge", "wait 3", "key Escape", "show"));
        Assert.False(Shows(screens[0], "PausaCanvas"));
        Assert.True(Shows(screens[1], "Level1(Clone)") && !Shows(screens[1], "PausaCanvas"));
    }
}
