/*
 * Lets one finger drag this object up and down while the touch is inside its collider, keeping y
 * between 9 and 42 times (1 + width/height). When the finger lifts, a flow phase runs until delta
 * falls below 0.01.
 */
using UnityEngine;
using System.Security.Cryptography;
using GoogleMobileAds.Api;
using GooglePlayGames;

public class Scroll : MonoBehaviour
{
	bool flowDelay;
	float scrollPosition, delta;
	void Update()
	{
		if(Input.touchCount == 1)
		{
			Vector3 p = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 p2 = new Vector2(p.x, p.y);
			if(collider2D == Physics2D.OverlapPoint(p2))
			{
				Touch touch = Input.GetTouch(0);
				scrollPosition = transform.position.y;
				if(touch.phase == TouchPhase.Moved)
				{
					// The finger's pixel movement is divided by 5, so a 50-pixel drag moves the
					// object 10 units.
					delta = touch.deltaPosition.y/5;
					scrollPosition += delta;		
					if(scrollPosition > 9 && scrollPosition <= (42 * (1+(float)Screen.width/(float)Screen.height)))
					{
						transform.position = new Vector2(transform.position.x, scrollPosition);
					}
					else if(scrollPosition <= 9)
					{
						transform.position = new Vector2(transform.position.x, 9);
					}
					else
					{
						transform.position = new Vector2(transform.position.x, (42*(1+(float)Screen.width/(float)Screen.height)));
					}
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					flowDelay = true;
				}
			}
		}
		if(flowDelay)
		{
			if(scrollPosition > 9 && scrollPosition <= (42 * (1+(float)Screen.width/(float)Screen.height)))
			{
				transform.position = new Vector2(transform.position.x, scrollPosition);
			}
			// Delta shrinks by 2% each frame, so a delta of 1 stops after about 230 frames.
			delta = delta * 0.98f;
			if(delta < 0.01f)
			{
				flowDelay = false;
			}
		}
	}
	
}
