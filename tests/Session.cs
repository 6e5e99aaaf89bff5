using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example as its player would: boots it on a platform with a saved-progress file of its
/// own, carries out typed commands and collects what the game logs.
/// </summary>
public sealed class Session : IDisposable {
	private readonly StringWriter log = new StringWriter();
	private readonly TextWriter console = Console.Out;

	public Session(params string[] args) : this(NewPrefs(), args) {
	}

	public Session(string prefs, string[] args) {
		PlayerPrefs.Path = prefs;
		Console.SetOut(log);
		Host.Boot(args);
	}

	public static string NewPrefs() {
		return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	}

	/// <summary>
	/// Carries out the commands and returns what they logged.
	/// </summary>
	public string Do(params string[] commands) {
		int start = log.GetStringBuilder().Length;
		foreach (string command in commands) Host.Execute(command);
		return log.ToString().Substring(start);
	}

	/// <summary>
	/// Runs a direct call into the game and returns what it logged.
	/// </summary>
	public string Call(Action action) {
		int start = log.GetStringBuilder().Length;
		action();
		return log.ToString().Substring(start);
	}

	/// <summary>
	/// Waits a tenth of a second at a time until done says so, at most seconds long.
	/// </summary>
	public string Until(Func<bool> done, float seconds = 10f) {
		string logged = "";
		for (float t = 0f; t < seconds && !done(); t += 0.1f) logged += Do("wait 0.1");
		Assert.True(done());
		return logged;
	}

	/// <summary>
	/// From the logo through the main menu into the play scene.
	/// </summary>
	public string ToPlay() {
		return Do("wait 3", "send GameMain OnStartButton", "wait 1");
	}

	public static T Find<T>(string name) where T : class {
		GameObject found = GameObject.Find(name);
		return found == null ? null : found.GetComponent<T>();
	}

	public static bool Active(string name) {
		return GameObject.Find(name) != null;
	}

	public static Vector3 At(string name) {
		return GameObject.Find(name).transform.position;
	}

	public static string Text(string label) {
		return Find<UILabel>(label).text;
	}

	public void Dispose() {
		Console.SetOut(console);
	}
}
