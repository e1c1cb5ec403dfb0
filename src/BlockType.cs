/*
 * Stores a block's integer type and sets its look and role from that value. setBlockType maps -25
 * to -1 and 1 to 10 to number sprites. It maps 17 to 20 to finished tiles that are immovable,
 * tagged Blockade and solid, and 666, 444, 888 and 222 to direction platforms. Types 404 and 555
 * become Blockade tiles, and any other value, such as 0 or 11 to 16, destroys the object.
 * BlockScript reads getBlockType to compute merges and checkIfMovable before arming a drag.
 */
using UnityEngine;

public class BlockType : MonoBehaviour
{
	/// <summary>
	/// Set before the switch, so getBlockType returns the value passed in even when the default
	/// case destroys the object.
	/// </summary>
	private int type;
	/// <summary>
	/// Starts true and is only ever set to false, so a block that has become immovable stays that
	/// way.
	/// </summary>
	private bool isMovable = true;
	public void setBlockType (int x)
	{
		type = x;
		SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer> ();
		BoxCollider2D coll = gameObject.GetComponent<BoxCollider2D> ();
		switch (x) {
		// Each number case enables the renderer and loads its own sprite by name from Resources.
		case -25:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus25");
			break;
		case -24:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus24");
			break;
		case -23:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus23");
			break;
		case -22:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus22");
			break;
		case -21:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus21");
			break;
		case -20:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus20");
			break;
		case -19:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus19");
			break;
		case -18:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus18");
			break;
		case -17:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus17");
			break;
		case -16:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus16");
			break;
		case -15:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus15");
			break;
		case -14:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus14");
			break;
		case -13:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus13");
			break;
		case -12:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus12");
			break;
		case -11:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus11");
			break;
		case -10:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus10");
			break;
		case -9:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus9");
			break;
		case -8:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus8");
			break;
		case -7:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus7");
			break;
		case -6:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus6");
			break;
		case -5:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus5");
			break;
		case -4:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus4");
			break;
		case -3:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus3");
			break;
		case -2:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus2");
			break;
		case -1:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("minus1");
			break;
		case 1:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("one");
			break;
		case 2:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("two");
			break;
		case 3:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("three");
			break;
		case 4:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("four");
			break;
		case 5:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("five");
			break;
		case 6:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("six");
			break;
		case 7:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("seven");
			break;
		case 8:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("eight");
			break;
		case 9:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("nine");
			break;
		case 10:
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("ten");
			break;
			//SUMS
		case 17:
			sr.enabled = true;
			isMovable = false;
			gameObject.tag = "Blockade";
			sr.sprite = Resources.Load<Sprite> ("done7");
			coll.isTrigger = false;
			break;
		case 18:
			sr.enabled = true;
			isMovable = false;
			gameObject.tag = "Blockade";
			sr.sprite = Resources.Load<Sprite> ("done8");
			coll.isTrigger = false;
			break;
		case 19:
			sr.enabled = true;
			isMovable = false;
			gameObject.tag = "Blockade";
			sr.sprite = Resources.Load<Sprite> ("done9");
			coll.isTrigger = false;
			break;
		case 20:
			sr.enabled = true;
			isMovable = false;
			gameObject.tag = "Blockade";
			sr.sprite = Resources.Load<Sprite> ("done10");
			coll.isTrigger = false;
			break;
			//DIR PLATFORMS
		case 666:
			transform.position = new Vector3(transform.position.x, transform.position.y, 0.2f);
			Destroy (GetComponent<BlockScript> ());
			gameObject.AddComponent<DirectionPlatform>();
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("right");
			gameObject.tag = "Platform";
			break;
		case 444:
			transform.position = new Vector3(transform.position.x, transform.position.y, 0.2f);
			Destroy (GetComponent<BlockScript> ());
			gameObject.AddComponent<DirectionPlatform>();
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("left");
			gameObject.tag = "Platform";
			break;
		case 888:
			transform.position = new Vector3(transform.position.x, transform.position.y, 0.2f);
			Destroy (GetComponent<BlockScript> ());
			gameObject.AddComponent<DirectionPlatform>();
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("top");
			gameObject.tag = "Platform";
			break;
		case 222:
			transform.position = new Vector3(transform.position.x, transform.position.y, 0.2f);
			Destroy (GetComponent<BlockScript> ());
			gameObject.AddComponent<DirectionPlatform>();
			sr.enabled = true;
			sr.sprite = Resources.Load<Sprite> ("down");
			gameObject.tag = "Platform";
			break;
			//STOP PLATFORM
		case 404:
			sr.enabled = true;
			gameObject.tag = "Blockade";
			sr.sprite = Resources.Load<Sprite> ("stop");
			isMovable = false;
			break;
		// 555 is also tagged Blockade, but it keeps isMovable true, so it can still be dragged.
		case 555:
			sr.enabled = true;
			gameObject.tag = "Blockade";
			sr.sprite = Resources.Load<Sprite> ("moveable");
			break;
		// Covers 0, 11 to 16 and every unlisted value, so a merge that sums to 0 leaves no block
		// behind.
		default:
			Destroy (gameObject);
			break; 
		}
	}
	
	/// <summary>
	/// BlockScript reads this before arming a drag.
	/// </summary>
	public bool checkIfMovable ()
	{
		return isMovable;
	}

	/// <summary>
	/// Returns the stored type, which BlockScript adds to another block's type to work out a merge.
	/// </summary>
	public int getBlockType ()
	{
		return type;
	}
}
