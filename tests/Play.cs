// Plays a scene through the example host, as a user would, and reads what it showed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected Play ()
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		UnityEngine.Random.InitState (1);
		Time.timeScale = 1;
		Input.held.Clear ();
		Input.mouseHeld = false;
		MenuManger.sound_bool = MenuManger.txt_bool = true;
	}

	public void Dispose () { Console.SetOut (console); }

	/// <summary>Everything the host has printed so far.</summary>
	protected string Log { get { return output.ToString (); } }

	protected void Start (string scene, params string[] commands)
	{
		Host.Start (scene);
		Do (commands);
	}

	protected void Do (params string[] commands)
	{
		foreach (string command in commands)
			Host.Command (command);
	}

	/// <summary>The names, texts and styles that the last OnGUI pass drew.</summary>
	protected static string[] Screen { get { return GUI.screen.Select (d => d.what).ToArray (); } }

	protected static GameObject Obj (string name) { return Engine.SceneObjects ().Find (go => go.name == name); }

	protected static T Get<T> (string name) where T : class { return Obj (name).GetComponent<T> (); }

	protected static GameObject[] Gangsters { get { return GameObject.FindGameObjectsWithTag ("Gangster"); } }

	/// <summary>Hits every living gangster until it dies, as her shots do.</summary>
	protected static void KillGangsters ()
	{
		foreach (GameObject g in Gangsters) {
			HealthBar bar = g.GetComponentInChildren<HealthBar> ();
			while (!bar.stopHitting)
				bar.HealthReduce ();
		}
	}

	protected static bool Open (string panel) { return Get<Menu> (panel).isOpen; }

	/// <summary>Starts a built program as its own process, in the directory given, else a fresh one.</summary>
	protected static Process Launch (string dll, string args, string proxy, string directory = null)
	{
		var info = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, dll) + " " + args) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			WorkingDirectory = directory ?? Directory.CreateTempSubdirectory ().FullName
		};
		info.Environment ["http_proxy"] = proxy;
		return Process.Start (info);
	}

	/// <summary>Runs the example host on the scene with the commands, to its end; returns what it printed.</summary>
	protected static string Run (string scene, string commands, string proxy, string directory = null)
	{
		using (Process game = Launch ("example.dll", scene, proxy, directory)) {
			game.StandardInput.Write (commands);
			game.StandardInput.Close ();
			string output = game.StandardOutput.ReadToEnd ();
			game.WaitForExit ();
			return output;
		}
	}
}
