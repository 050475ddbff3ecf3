// One short test a job of shared/jobs.md, each on the scene as example/ builds it, driven by its commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's statics make the tests share one engine: one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	readonly string started;

	public JobTests () {
		PlayerPrefs.FilePath = Path.GetTempFileName ();
		started = Do (Game.Start);
	}

	static guiScript Gui => guiScript.GameMangInstance;

	static string Do (Action action) {
		var output = new StringWriter ();
		Console.SetOut (output);
		action ();
		return output.ToString ();
	}

	static string Do (params string[] commands) {
		return Do (() => Array.ForEach (commands, Game.Command));
	}

	[Fact]
	public void StartShowsTheMainMenu () {
		Assert.True (Gui.MainMenu.activeSelf);
		Assert.False (Gui.levelMenu.activeSelf);
		Assert.False (Gui.ViolationAreaForLevel.activeSelf);
		Assert.False (Gui.ViolationAreaForFree.activeSelf);
		Assert.Equal (guiScript.MainState.MENU, Gui.mainState);
		Assert.Contains ("Ad: banner at the bottom", started);
		Assert.Equal (1, Time.timeScale);
	}
}
