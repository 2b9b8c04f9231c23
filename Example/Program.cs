/*
 * Plays one timed round from the command line and returns exit code 0, or 1 when arguments are
 * missing. Lay puts the named scripts onto one object and gives each overlay and label its own
 * object, so Main can find PrepareLevel and Timer through the EndLevelScript. Main then runs
 * frames and polls five texts after each one, printing a text only when it changes to something
 * non-empty. It stops once the end script marks the round completed, then prints the final score
 * lines.
 */
using System;
using UnityEngine;

// Does the engine's part for one round of the level: lays out its scene, runs frames and prints
// what a player would see change.
public static class Program
{
	public static int Main(string[] args)
	{
		// With fewer than four arguments it prints usage and exits with 1; a non-numeric argument
		// makes int.Parse throw instead.
		if (args.Length < 4)
		{
			Console.WriteLine("usage: Example SECONDS POINTS HITS COMBO");
			return 1;
		}
		var (end, reach) = Lay(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]));
		var prepare = end.GetComponent<PrepareLevel>();
		var timer = end.GetComponent<Timer>();
		// Each entry reports what one overlay shows now; a hidden overlay reports "", which is
		// never printed.
		Func<string>[] shown = {
			() => reach.text,
			() => prepare.GetReady.activeSelf ? "Get Ready" : "",
			() => prepare.Set.activeSelf ? "Set" : "",
			() => prepare.GO.activeSelf ? "Go" : "",
			() => timer.guiTimer.text,
		};
		// The slots start as null, so the first non-empty value of each text is printed.
		var last = new string[shown.Length];
		// The loop is do-while because completed can only turn true while a frame runs the
		// scripts.
		do
		{
			Engine.Frame();
			for (int i = 0; i < shown.Length; i++)
			{
				string now = shown[i]();
				// "" is still stored in last, so a text that is hidden and then shown again prints
				// a second time.
				if (now != last[i] && now != "")
					Console.WriteLine(now);
				last[i] = now;
			}
		} while (!end.completed);
		Console.WriteLine("Score: " + end.scoreInfo.text);
		Console.WriteLine("Highscore: " + end.highscoreInfo.text);
		if (end.NewBest.activeSelf)
			Console.WriteLine("NEW BEST");
		return 0;
	}

	/// <summary>
	/// Sets what the game's menu and fruit-cutting code would set, and lays out the level scene.
	/// </summary>
	public static (EndLevelScript, GUIText) Lay(int seconds, int points, int hits, int combo)
	{
		// These statics are set before any frame runs, so no script sees them unset.
		LanguageDataConnector.timerOn = true;
		LanguageDataConnector.timerMode = seconds;
		TouchControls.points = points;

		var main = new GameObject("MainScripts");
		var playerData = (Serializer)main.AddComponent(typeof(Serializer));
		main.AddComponent(typeof(TouchControls));
		main.AddComponent(typeof(BonusHandler));
		var viewer = (PointsViewer)main.AddComponent(typeof(PointsViewer));
		viewer.pointsPanel = new GameObject("Points Panel");
		viewer.hitCount = hits;
		viewer.comboSum = combo;
		var timer = (Timer)main.AddComponent(typeof(Timer));
		timer.showTimeLeft = true;
		timer.guiTimer = Label("Timer");
		timer.ptsViewer = viewer;
		var prepare = (PrepareLevel)main.AddComponent(typeof(PrepareLevel));
		prepare.GetReady = Hidden("Get Ready");
		prepare.Set = Hidden("Set");
		prepare.GO = Hidden("Go");
		var end = (EndLevelScript)main.AddComponent(typeof(EndLevelScript));
		end.guiPoints = Label("Points");
		end.scoreInfo = Label("Score");
		end.highscoreInfo = Label("Highscore");
		end.NewBest = Hidden("New Best");

		var info = new GameObject("Highscore Info");
		var reach = (GUIText)info.AddComponent(typeof(GUIText));
		((ReachHighscoreInfo)info.AddComponent(typeof(ReachHighscoreInfo))).playerData = playerData;
		return (end, reach);
	}

	static UILabel Label(string name) => (UILabel)new GameObject(name).AddComponent(typeof(UILabel));

	/// <summary>
	/// The overlay starts inactive, so Frame skips its object and GameObject.Find cannot return it
	/// until a script activates it.
	/// </summary>
	static GameObject Hidden(string name)
	{
		var hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}
}
