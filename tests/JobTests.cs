using System.Diagnostics;
using System.IO;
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
			game.StandardInput.Close();
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			Assert.Equal(0, game.ExitCode);
			return output.Split("\n> ");
		}
	}

	[Fact]
	public void StartScreenPlaysStartMusicAndShowsSavedBests()
	{
		string[] screens = Run(NewFolder("best1=100\nbest2=70\n"), "");
		Assert.Contains("BackgroundMusic: plays startMusic at volume 0.5", screens[0]);
		Assert.Contains("panels: startBG\nlabels: startBest 100m top1 100m top2 70m top3 0m", screens[0]);
	}

	[Fact]
	public void ChangeMusicSwitchesSoundOffAndOnAndKeepsItForTheNextStart()
	{
		string folder = NewFolder("");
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
		string[] screens = Run(NewFolder(""), "noButton\nquitButton\nhelp\n");
		Assert.StartsWith("noButton\npanels: startBG\n", screens[1]);
		Assert.Equal("quitButton\n", screens[2]);
		Assert.Equal(3, screens.Length);
	}

	[Fact]
	public void ShareAndFeedbackRunWithoutError()
	{
		Assert.StartsWith("fankui\npanels: startBG\n", Run(NewFolder(""), "ShareButton\nfankui\n")[2]);
	}
}
