// Runs the program as the example starts it: a scene as the example builds it, input as a player
// gives it through the example's commands, and what the stand-ins print.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Jobs
{
	StringWriter output;

	/// A fresh run from the scene, with these saved settings.
	protected void Start(string scene, params (string key, int value)[] prefs)
	{
		Engine.Reset();
		LevelManager.gameType = 7;
		LevelManager.levSel = false;
		Scenes.Register();
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
		output = new StringWriter();
		Console.SetOut(output);
		Engine.LoadScene(scene);
	}

	protected void StartLevel(int mode, int level)
	{
		Start("Game");
		LevelManager.setLevel(mode, level);
		Play("wait 0.1");
	}

	/// What the stand-ins printed while the commands ran.
	protected string Play(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Program.Run(command);
		return output.ToString();
	}

	/// A drag from a world point, the given way, then the slide.
	protected string Drag(float x, float y, float dx, float dy)
	{
		string to = (x + dx) + " " + (y + dy);
		return Play("down " + x + " " + y, "move " + to, "up " + to);
	}

	protected static float CameraX { get { return Camera.main.transform.position.x; } }

	protected static string SpriteAt(float x, float y)
	{
		return Physics2D.OverlapPoint(new Vector2(x, y)).GetComponent<SpriteRenderer>().sprite.name;
	}

	protected static string Sprite(string name)
	{
		return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	protected static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}
}
