// The engine's part of the scenes Intro, MainMenu and Game and of the prefabs that the scripts
// load: only the objects that the scripts look up or whose public fields they use, built in code
// and registered with the engine stand-in by name. No art: sprites are named placeholders.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Intro"] = Intro;
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["Game"] = Game;
		Engine.prefabs["NumberBlock"] = NumberBlock;
		Engine.prefabs["levelButton"] = LevelButton;
		Engine.prefabs["GreenDot"] = () => Make("GreenDot", 0, 0, "GreenDot", "Dot");
		for (int stars = 0; stars <= 3; stars++)
		{
			string name = stars + "star";
			Engine.prefabs[name] = () => Make(name, 0, 0, name, "Untagged");
		}
	}

	/// The intro's logo, and a cat that walks into it within the three seconds.
	static void Intro()
	{
		MainCamera(0, 0);
		GameObject logo = Make("logo", 0, 0, "logo", "Untagged");
		logo.AddComponent<AudioSource>();
		logo.AddComponent<StartScript>().meowSound = Clip("meow");
		Box(logo, 2, 2).isTrigger = true;
		GameObject cat = Make("cat", 0, 8, "cat", "Untagged");
		Box(cat, 2, 2);
		cat.AddComponent<Rigidbody2D>().velocity = new Vector2(0, -5);
	}

	/// Four screens side by side: the main menu at x -1.3, the modes at 29.5, the level grid at 56.56
	/// (MainMenu makes its buttons) and help at -37.
	static void MainMenu()
	{
		GameObject camera = MainCamera(-1.3f, -2);
		camera.AddComponent<AudioSource>();
		MainMenu menu = camera.AddComponent<MainMenu>();
		menu.sound = Clip("back");
		menu.playButton = Button("playButton", -1.3f, 4);
		menu.helpButton = Button("helpButton", -1.3f, 1);
		menu.scoreButton = Button("scoreButton", -1.3f, -2);
		menu.achievButton = Button("achievButton", -1.3f, -5);
		menu.signInButton = Button("signInButton", -1.3f, -8);
		menu.soundButton = Make("soundButton", 2.5f, 6.5f, "sound_on", "Untagged");
		menu.soundButton.transform.parent = Button("soundFrame", 2.5f, 6.5f).transform;
		menu.gameTypeButtons = new[] { Button("mode7", 29.5f, 4), Button("mode8", 29.5f, 1), Button("mode9", 29.5f, -2), Button("mode10", 29.5f, -5) };
		menu.helpSprite = Make("helpSprite", -37, 9, "help", "Untagged");
		menu.helpSprite.AddComponent<Scroll>();
		Box(menu.helpSprite, 11.25f, 200);
	}

	/// The board lies from (0, 0) to the right and down; the undo button sits above it.
	static void Game()
	{
		MainCamera(5, -5);
		new GameObject("LevelGen").AddComponent<LevelGenerator>();
		Button("undoButton", 5, 3.5f).AddComponent<UndoButton>();
	}

	static GameObject NumberBlock()
	{
		GameObject block = Make("NumberBlock", 0, 0, null, "Number");
		block.layer = LayerMask.NameToLayer("Blocks");
		Box(block, 2, 2).isTrigger = true;
		block.AddComponent<Rigidbody2D>();
		block.AddComponent<Animator>();
		block.AddComponent<AudioSource>();
		block.AddComponent<BlockType>();
		BlockScript script = block.AddComponent<BlockScript>();
		script.goodMoveSound = Clip("good_move");
		script.badMoveSound = Clip("bad_move");
		script.completeSound = Clip("complete");
		return block;
	}

	static GameObject LevelButton()
	{
		GameObject button = Make("levelButton", 0, 0, null, "Untagged");
		Box(button, 2, 2);
		button.AddComponent<Animator>();
		button.AddComponent<levelButton>();
		new GameObject("label").AddComponent<TextMesh>().transform.parent = button.transform;
		return button;
	}

	static GameObject MainCamera(float x, float y)
	{
		GameObject camera = new GameObject("MainCamera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(x, y, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	/// A button: its sprite, a 4 x 2 collider, and the pressed look and click of ButtonClickScript.
	static GameObject Button(string name, float x, float y)
	{
		GameObject button = Make(name, x, y, name, "Untagged");
		Box(button, 4, 2);
		button.AddComponent<Animator>();
		button.AddComponent<AudioSource>();
		button.AddComponent<ButtonClickScript>().sound = Clip("click");
		return button;
	}

	static GameObject Make(string name, float x, float y, string sprite, string tag)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = new Vector3(x, y, 0);
		made.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Resources.Load<Sprite>(sprite);
		return made;
	}

	static BoxCollider2D Box(GameObject owner, float width, float height)
	{
		BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return box;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
