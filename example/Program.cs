// The start: the game's scripts on the engine stand-in, with the scenes and prefabs of Scenes.cs.
// It begins at the scene Intro and runs frames from commands typed on standard input, a line
// each; world points become screen pixels through the current camera, and the mouse and the first
// touch move together, as a phone reports them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Help = "commands: tap X Y, down X Y, move X Y, up X Y, back, wait S, show";
	static Vector2 pointer;

	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("Intro");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
		switch (words.Length == 0 ? "" : words[0])
		{
			case "tap":
				Touch(numbers, TouchPhase.Began);
				Touch(numbers, TouchPhase.Ended);
				Wait(1);
				break;
			case "down":
				Touch(numbers, TouchPhase.Began);
				break;
			case "move":
				Vector2 from = pointer, to = ToScreen(numbers);
				for (int i = 1; i <= 10; i++)
					Touch(from + (to - from) * (i / 10f), TouchPhase.Moved);
				break;
			case "up":
				Touch(numbers, TouchPhase.Ended);
				Wait(1);
				break;
			case "back":
				Input.escape = true;
				Engine.Frame();
				Input.escape = false;
				Wait(1);
				break;
			case "wait":
				Wait(numbers[0]);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine(Help);
				break;
		}
	}

	static Vector2 ToScreen(float[] world)
	{
		Vector3 camera = Camera.main.transform.position;
		return new Vector2((world[0] - camera.x) * 64 + Screen.width / 2, (world[1] - camera.y) * 64 + Screen.height / 2);
	}

	static void Touch(float[] world, TouchPhase phase)
	{
		Touch(ToScreen(world), phase);
	}

	/// One frame of the pointer at a screen point: pressed on Began, held while Moved, released on Ended.
	static void Touch(Vector2 at, TouchPhase phase)
	{
		Input.mouseDown = phase == TouchPhase.Began;
		Input.mouseHeld = phase != TouchPhase.Ended;
		Input.mouseUp = phase == TouchPhase.Ended;
		Input.mousePosition = at;
		Input.touchCount = 1;
		Input.touch = new UnityEngine.Touch { position = at, deltaPosition = at - pointer, phase = phase };
		pointer = at;
		Engine.Frame();
		Input.mouseDown = false;
	}

	/// Frames with nothing pressed; a finger that was lifted is gone.
	static void Wait(float seconds)
	{
		Input.mouseHeld = Input.mouseUp = false;
		Input.touchCount = 0;
		for (int i = 0; i < Math.Round(seconds / Engine.frameTime) && !Engine.quit; i++)
			Engine.Frame();
	}

	/// The screen's stand-in: the camera's position, then a line per object.
	static void Show()
	{
		Console.WriteLine("camera " + Camera.main.transform.position);
		foreach (GameObject shown in Engine.scene)
		{
			SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
			TextMesh text = shown.GetComponent<TextMesh>();
			Animator animator = shown.GetComponent<Animator>();
			Console.WriteLine(string.Join(" ", shown.name, shown.tag, shown.transform.position,
				sprite == null || sprite.sprite == null ? "-" : sprite.sprite.name, text == null ? "-" : text.text,
				animator != null && animator.bools.GetValueOrDefault("pressed") ? "pressed" : ""));
		}
	}
}
