/*
 * Lives on the Game scene's LevelGen object. Start builds the chosen level from its line in
 * Resources/Levels<mode>.txt: size, par, then size x size values row by row from the top, 0 for an
 * empty cell. The board keeps a record of every block after each move, so undo can put it back,
 * and the number of moves that stand is the level's score. Arrow platforms never move and stay out
 * of the record.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelGenerator : MonoBehaviour
{
	public static int gameSize;
	public static int gameType;
	public bool moving;
	public bool redMove;
	struct Block
	{
		public string name;
		public Vector2 cell;
		public int value;
	}
	int par;
	bool complete;
	Dictionary<string, GameObject> blocks = new Dictionary<string, GameObject>();
	// boards[0] is the level as it starts; each recorded move adds the board after it.
	List<List<Block>> boards = new List<List<Block>>();
	void Start()
	{
		gameType = LevelManager.gameType;
		string[] data = Resources.Load<TextAsset>("Levels" + gameType).text.Split('\n')[LevelManager.level - 1].Split(' ');
		gameSize = int.Parse(data[0]);
		par = int.Parse(data[1]);
		List<Block> board = new List<Block>();
		for(int i = 0; i < gameSize * gameSize; i++)
		{
			Block block = new Block{name = "Block" + i, cell = new Vector2(2 * (i % gameSize), -2 * (i / gameSize)), value = int.Parse(data[i + 2])};
			if(block.value != 0 && place(block).tag != "Platform")
			{
				board.Add(block);
			}
		}
		boards.Add(board);
	}
	void Update()
	{
		if(redMove)
		{
			foreach(GameObject dot in GameObject.FindGameObjectsWithTag("Dot"))
			{
				dot.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("RedDot");
			}
		}
		// A completed level and Back both return to this mode's level grid.
		if(complete || Input.GetKey(KeyCode.Escape))
		{
			if(complete)
			{
				storeResult();
			}
			complete = false;
			LevelManager.levSel = true;
			Application.LoadLevel("MainMenu");
		}
	}
	GameObject place(Block block)
	{
		GameObject placed = Instantiate(Resources.Load("NumberBlock")) as GameObject;
		placed.name = block.name;
		placed.transform.position = block.cell;
		placed.GetComponent<BlockType>().setBlockType(block.value);
		if(placed.tag != "Platform")
		{
			blocks[block.name] = placed;
		}
		return placed;
	}
	/// <summary>
	/// Records the block at from moving to to with the value type; a block already at to is merged
	/// into it and keeps its name, as the merged block in the scene does, and a value of 0 leaves
	/// nothing.
	/// </summary>
	public void registerMove(Vector2 from, Vector2 to, int type)
	{
		List<Block> board = new List<Block>(boards[boards.Count - 1]);
		int mover = board.FindIndex(b => b.cell == from);
		Block moved = board[mover];
		board.RemoveAt(mover);
		int target = board.FindIndex(b => b.cell == to);
		if(target >= 0)
		{
			moved.name = board[target].name;
			board.RemoveAt(target);
		}
		moved.cell = to;
		moved.value = type;
		if(type != 0)
		{
			board.Add(moved);
		}
		boards.Add(board);
		moving = false;
	}
	public void updateRef(GameObject block)
	{
		blocks[block.name] = block;
	}
	/// <summary>
	/// Puts back the board as it was before the last recorded move, each block anew.
	/// </summary>
	public void undo()
	{
		moving = false;
		if(boards.Count < 2)
		{
			return;
		}
		boards.RemoveAt(boards.Count - 1);
		foreach(GameObject block in blocks.Values)
		{
			Destroy(block);
		}
		blocks.Clear();
		foreach(Block block in boards[boards.Count - 1])
		{
			place(block);
		}
	}
	/// <summary>
	/// Called when blocks a and b finish a sum or cancel out; both are still in the scene. The level
	/// is complete when no other plain number is left.
	/// </summary>
	public void checkIfWin(string a, string b)
	{
		foreach(GameObject block in GameObject.FindGameObjectsWithTag("Number"))
		{
			if(block.name != a && block.name != b)
			{
				return;
			}
		}
		complete = true;
	}
	/// <summary>
	/// Keeps the better result of the level, opens the next one and hands back to the menu.
	/// </summary>
	void storeResult()
	{
		string key = gameType + "x" + LevelManager.level;
		int score = boards.Count - 1;
		int best = PlayerPrefs.GetInt(key + "Score", 0);
		if(best == 0 || score < best)
		{
			PlayerPrefs.SetInt(key + "Score", score);
			PlayerPrefs.SetInt(key + "Stars", score <= par ? 3 : score <= 2 * par ? 2 : 1);
		}
		PlayerPrefs.SetInt("Level" + gameType + "Progress", Mathf.Max(PlayerPrefs.GetInt("Level" + gameType + "Progress", 1), Mathf.Min(LevelManager.level + 1, 20)));
	}
}
