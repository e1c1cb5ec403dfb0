/*
 * When a press begins on this button's collider and no move is running, calls undo on the
 * LevelGenerator that Start finds on the LevelGen object.
 */
using UnityEngine;
using System.Security.Cryptography;
using GoogleMobileAds.Api;

public class UndoButton : MonoBehaviour 
{
	LevelGenerator levGen;
	void Start()
	{
		levGen = GameObject.Find("LevelGen").GetComponent<LevelGenerator>();
	}
	void Update()
	{
		//przycisk cofający ostatni ruch ustawiony na górze ekranu
		if(Input.GetMouseButtonDown (0))
		{
			if(!levGen.moving)
			{
				Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 p2 = new Vector2(p.x, p.y);
				if(collider2D == Physics2D.OverlapPoint(p2))
				{
					levGen.undo();
				}
			}
		}
	}
}
