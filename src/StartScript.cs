/*
 * Shows the intro for three seconds and then loads the MainMenu scene; any 2D trigger contact
 * plays a sound while effects are on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class StartScript : MonoBehaviour 
{
	public AudioClip meowSound;
	void Start () 
	{
		StartCoroutine(loadMenuAfterIntro());
	}
	//wprowadzenie efektu dźwiekowego przy przejściu z intro do menu głównego
	void OnTriggerEnter2D(Collider2D other)
	{
		if (PlayerPrefs.GetInt("soundStatus", 1) == 1)
		{
			audio.PlayOneShot(meowSound);
		}
	}
	//czas trwania intro 3 sekundy
	IEnumerator loadMenuAfterIntro()
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel("MainMenu");
	}
}
