/*
 * Animates a clickable button. While the mouse is held, the Animator's pressed flag follows
 * whether the pointer is over the button's collider. A release over the button clears the flag and
 * plays the click sound unless a soundStatus other than 1 is stored.
 */
using UnityEngine;

public class ButtonClickScript : MonoBehaviour {
	public AudioClip sound;
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButton(0)) {
            Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 start = new Vector2(v3.x, v3.y);
            if (collider2D == Physics2D.OverlapPoint(start)) {
                GetComponent<Animator>().SetBool("pressed", true);
            } else {
                GetComponent<Animator>().SetBool("pressed", false);
            }

        }
            // A release away from the button leaves pressed as it was last set while the button
            // was held.
            if (Input.GetMouseButtonUp(0)) {
                Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector2 start = new Vector2(v3.x, v3.y);
			if (collider2D == Physics2D.OverlapPoint (start)) {
				if(PlayerPrefs.GetInt("soundStatus",1) == 1)
				GetComponent<AudioSource>().PlayOneShot(sound);
				GetComponent<Animator>().SetBool("pressed", false);
				}
            }
	}
}
