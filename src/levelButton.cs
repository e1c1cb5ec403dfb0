/*
 * Makes one numbered level button respond to presses. While the pointer is held, the Animator's
 * pressed flag follows whether it is over the button. A release on the button starts that level
 * for LevelManager.gameType, removes the banner and loads the Game scene. All of this depends on
 * isEnabled, which checkIfEnabled sets.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using GoogleMobileAds.Api;

public class levelButton : MonoBehaviour 
{
	bool isEnabled;
	void Start()
	{
		checkIfEnabled();
	}
	void Update()
	{
		//obsługa wciśnięcia przycisków z podanym numerem poziomu
		if(isEnabled)
		{
			if(Input.GetMouseButton (0))
			{
				Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 p2 = new Vector2(p.x, p.y);
				if(collider2D == Physics2D.OverlapPoint(p2))
				{
					GetComponent<Animator>().SetBool("pressed", true);
				}
				else
				{
					GetComponent<Animator>().SetBool("pressed", false);
				}
			}
			if(Input.GetMouseButtonUp (0))
			{
				Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 p2 = new Vector2(p.x, p.y);
				if(collider2D == Physics2D.OverlapPoint(p2))
				{
					LevelManager.setLevel(LevelManager.gameType, int.Parse(GetComponentInChildren<TextMesh>().text));
					TapForTap.RemoveAdView();
					Application.LoadLevel("Game");
				}
			}
		}
	}
	public bool checkIfEnabled()
	{
		int currentProgress = PlayerPrefs.GetInt("Level" + LevelManager.gameType +"Progress", 1);
		// The button's own label is its level number, so with a stored progress of 3, buttons 1 to
		// 3 are enabled.
		if(currentProgress >= int.Parse(GetComponentInChildren<TextMesh>().text))
		{
			isEnabled = true;
			return true;
		}
		else
		{
			//przycisk nieaktywny = wczytanie odpowiedniej tekstury
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("disabled");
			isEnabled = false;
			return false;
		}
	}
}
