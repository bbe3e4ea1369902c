/*
 * Runs the built example.dll as a child process, each run in a new temporary folder seeded with a
 * PlayerPrefs.txt. Typed lines go in on standard input, and the printed screens are checked. Run
 * splits the output at each echoed line, so index 0 is the start screen and index n is what the
 * nth line printed. Heights checks that each clone line has its expected shape and returns the y
 * values for one prefab.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The jobs as their user runs them: typed lines in, the printed screen out, in a fresh working folder.
public class JobTests
{
	static string NewFolder(string prefs)
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
		return folder;
	}

	// The start screen, then what each typed line printed, split at the echoed lines.
	static string[] Run(string folder, string input)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "example.dll"));
		start.WorkingDirectory = folder;
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		using (Process game = Process.Start(start))
		{
			game.StandardInput.Write(input);
			// Closing input ends Main's ReadLine loop, so the process exits after the last line.
			game.StandardInput.Close();
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			Assert.Equal(0, game.ExitCode);
			// Splitting at the echo's "> " drops it, so each piece after the first starts with its
			// command.
			return output.Split("\n> ");
		}
	}

	// The heights of a prefab's objects on a screen; every object shown keeps the spawn rules.
	static List<float> Heights(string screen, string prefab)
	{
		// x must be one of the listed columns, optionally negative, and z must be -1. y is
		// captured for the caller.
		string at = @" at \(-?(0|40|80|120|160|200|240), (?<y>\S+), -1\) scale ";
		MatchCollection shown = Regex.Matches(screen, @"(?<n>rock|enemy)\(Clone\) knoc \([1-3]\)" + at + @"1$|(?<n>fish)\(Clone\) fish \([1-5]\)" + at + @"0\.9$", RegexOptions.Multiline);
		// Equal counts mean every clone on the screen matched one of the two shapes.
		Assert.Equal(Regex.Matches(screen, "Clone").Count, shown.Count);
		List<float> heights = new List<float>();
		foreach (Match m in shown)
		{
			float y = float.Parse(m.Groups["y"].Value);
			Assert.InRange(y, -700, 700);
			if (m.Groups["n"].Value == prefab)
				heights.Add(y);
		}
		return heights;
	}

	[Fact]
	public void StartScreenPlaysStartMusicAndShowsSavedBests()
	{
		// With no best3 saved, top3 shows 0m, since a missing key reads 0.
		string[] screens = Run(NewFolder("best1=100\nbest2=70\n"), "");
		Assert.Contains("BackgroundMusic: plays startMusic at volume 0.5", screens[0]);
		Assert.Contains("panels: startBG\nlabels: startBest 100m top1 100m top2 70m top3 0m", screens[0]);
	}

	[Fact]
	public void ChangeMusicSwitchesSoundOffAndOnAndKeepsItForTheNextStart()
	{
		string folder = NewFolder("");
		// The first run turns both sounds off and saves that. The second run in the same folder
		// starts at volume 0 and turns them back on.
		Assert.StartsWith("changeMusic\nBackgroundMusic: volume 0\nAudioController: volume 0\n", Run(folder, "changeMusic\n")[1]);
		string[] screens = Run(folder, "changeMusic\n");
		Assert.Contains("BackgroundMusic: plays startMusic at volume 0\n", screens[0]);
		Assert.StartsWith("changeMusic\nBackgroundMusic: volume 0.5\nAudioController: volume 0.5\n", screens[1]);
	}

	[Fact]
	public void HelpShowsTheHelpPanel()
	{
		Assert.StartsWith("help\npanels: startBG helpBG\n", Run(NewFolder(""), "help\n")[1]);
	}

	[Fact]
	public void QuitEndsTheRun()
	{
		// quitButton exits the process at once, so help is never read and screen 2 holds only the
		// echoed command.
		string[] screens = Run(NewFolder(""), "noButton\nquitButton\nhelp\n");
		Assert.StartsWith("noButton\npanels: startBG\n", screens[1]);
		Assert.Equal("quitButton\n", screens[2]);
	}

	[Fact]
	public void ShareAndFeedbackRunWithoutError()
	{
		Assert.StartsWith("fankui\npanels: startBG\n", Run(NewFolder(""), "ShareButton\nfankui\n")[2]);
	}

	[Fact]
	public void NewGameSpawnsRocksEnemiesAndFishThatRiseAndGoBackToTheirPools()
	{
		string[] screens = Run(NewFolder(""), "newGame\nwait 0.9\nwait 0.2\nwait 3\nwait 4\n");
		Assert.StartsWith("newGame\nBackgroundMusic: plays gameMusic at volume 0.5\n", screens[1]);
		Assert.Contains("panels:\n", screens[1]);
		Assert.Empty(Heights(screens[2], "rock"));
		Assert.InRange(Assert.Single(Heights(screens[3], "rock")), -700, -600);
		float enemy = Assert.Single(Heights(screens[4], "enemy"));
		Assert.Empty(Heights(screens[4], "fish"));
		Assert.Single(Heights(screens[5], "fish"));
		// Four seconds pass between screens 4 and 5, so a rise of about 1120 is 280 units per
		// second.
		Assert.InRange(Heights(screens[5], "enemy").Max() - enemy, 1119, 1121);
		Assert.Equal(3, Heights(screens[5], "rock").Count);
	}

	[Fact]
	public void PauseFreezesMovementAndSpawningUntilContinue()
	{
		string[] screens = Run(NewFolder(""), "newGame\nwait 2\npauseButton\nwait 5\npauseContinue\nwait 1\n");
		Assert.StartsWith("pauseButton\npanels: pauseBG\n", screens[3]);
		// Cutting each echo ("pauseButton\n" is 12 characters, "wait 5\n" is 7) leaves equal
		// screens, so five paused seconds changed nothing.
		Assert.Equal(screens[3].Substring(12), screens[4].Substring(7));
		Assert.StartsWith("pauseContinue\npanels:\n", screens[5]);
		List<float> rocks = Heights(screens[6], "rock");
		Assert.Equal(2, rocks.Count);
		// The highest rock must stand over 250 above the one rock seen while paused, which only
		// movement after pauseContinue can give.
		Assert.True(rocks.Max() > Assert.Single(Heights(screens[4], "rock")) + 250);
	}

	[Fact]
	public void ReturnFromPauseEndsTheGameOnTheStartScreenWithStartMusic()
	{
		string[] screens = Run(NewFolder(""), "newGame\nwait 3\npauseButton\nreturnSatrtBG\nwait 6\n");
		Assert.Contains("panels: startBG\n", screens[4]);
		// returnSatrtBG also plays overMusic, as the next test checks, so only the last music line
		// must be startMusic.
		Assert.StartsWith("BackgroundMusic: plays startMusic", screens[4].Substring(screens[4].LastIndexOf("BackgroundMusic: plays")));
		Assert.DoesNotContain("Clone", screens[5]);
	}

	[Fact]
	public void GameOverPlaysOverMusicAndReordersTheBestTable()
	{
		// Each case seeds best3 after 100 and 50 and expects the table back high to low: 70 moves
		// between them, 120 goes first and 20 stays last.
		foreach (string[] best in new[] { new[] { "70", "100m top2 70m top3 50m" }, new[] { "120", "120m top2 100m top3 50m" }, new[] { "20", "100m top2 50m top3 20m" } })
		{
			string back = Run(NewFolder("best1=100\nbest2=50\nbest3=" + best[0]), "newGame\nreturnSatrtBG\n")[2];
			Assert.Contains("BackgroundMusic: plays overMusic", back);
			Assert.Contains("top1 " + best[1], back);
		}
	}

	[Fact]
	public void OverReturnShowsTheStartPanelWithStartMusic()
	{
		Assert.StartsWith("overReturnStartBG\nBackgroundMusic: plays startMusic at volume 0.5\npanels: startBG\n", Run(NewFolder(""), "newGame\noverReturnStartBG\n")[2]);
	}
}
