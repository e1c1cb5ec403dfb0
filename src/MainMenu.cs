/*
 * Moves the menu camera between four screens laid side by side on the x axis: the main menu at
 * -1.3, mode choice at 29.5, the 20-level grid at 56.56 and help at -37. Start copies saved
 * progress into PlayerPrefs once, builds the level grid and picks the first screen. After that,
 * Update either advances a running camera move or handles taps and the Back key. Taps call
 * moveCamera and Back calls moveCameraBack; both only set endpoints and cameraIsMoving, which
 * moveCam acts on each frame. The chosen mode is kept in LevelManager.gameType, which
 * setButtonsColor and levelButton read to decide which levels are open.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;
using System.Security.Cryptography;
using GoogleMobileAds.Api;
using GooglePlayGames;

public class MainMenu : MonoBehaviour
{
	public AudioClip sound;
	/// <summary>
	/// Star objects shown under open level buttons, indexed like levelButtons, and rebuilt by
	/// setButtonsColor whenever the mode changes.
	/// </summary>
	GameObject[] stars;
	public GameObject signInButton, achievButton, soundButton, helpSprite;
	GameObject[] levelButtons;
	public GameObject playButton, scoreButton;
	public GameObject[] gameTypeButtons;
	public GameObject helpButton;
	float moveProgress;
	bool cameraIsMoving;
	/// <summary>
	/// Endpoints of the current camera move; they are kept after the move ends so Back handling can
	/// compare fromX with toX.
	/// </summary>
	float fromX, toX, fromY, toY;
	void Start()
	{
		TapForTap.initialize ("YOUR_TAPFORTAP_API_KEY");     
		TapForTap.CreateAdView (TapForTapVerticalAlignment.BOTTOM, TapForTapHorizontalAlignment.CENTER);
		PlayGamesPlatform.Activate();

		stars = new GameObject[20];
		//Załadowanie postępów gracza przy uruchomieniu gry
		if (PlayerPrefs.GetInt ("firstTime", 1) == 1) {
			try
			{
				loadProgress();
			}
			catch (System.Exception e)
			{
				//wyłapanie wyjątku - gdy dany poziom nie ma odpowiedniego pliku XML
				Debug.Log("File not found");
			}
			//ustawienie warotści równej 0, co pozwala na wykonanie powyższej ogólnej instrukcji tylko raz
			PlayerPrefs.SetInt("firstTime", 0);
		}
		setButtons();
		//powrót do menu z wybrania poziomu
		if(LevelManager.levSel)
		{
			LevelManager.levSel = false;
			toX = 56.56f;
			toY = -2;
			fromX = -29.5f;
			camera.transform.position = new Vector3(56.56f, camera.transform.position.y, -10);
		}
		else
		{
			toX = -1.3f;
			toY = -2;
		}
	}
	void Update()
	{
		if (Social.localUser.authenticated) 
		{
			signInButton.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sign_out");
		} 
		else 
		{
			signInButton.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sign_in");
		}
		// While a move is running, taps and Back are ignored until moveCam reports that the camera
		// has arrived.
		if(cameraIsMoving)
		{
			moveCam();
		}
		else
		{
			// dodanie interakcji reagującej na kliknięcie w obszar poszczególnych przycisków
			if(Input.GetMouseButtonUp(0))
			{
				Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 p2 = new Vector2(p.x, p.y);
				// A button counts as hit when its collider is the single collider
				// Physics2D.OverlapPoint returns at the tap point.
				if(playButton.collider2D == Physics2D.OverlapPoint(p2))
				{
					moveCamera(-1.3f, 29.5f, transform.position.y, transform.position.y);
				}
				if (scoreButton.collider2D == Physics2D.OverlapPoint(p2))
				{
					// Players who are not signed in go through signIn with mode 2, so the
					// leaderboard opens once sign-in succeeds.
					if(Social.localUser.authenticated)
					{
						Social.ShowLeaderboardUI();
					}
					else
					{
						signIn(2);
					}
				}
				if(helpButton.collider2D == Physics2D.OverlapPoint(p2))
				{
					moveCamera(-1.3f, -37f, transform.position.y, transform.position.y);
					// Each visit to help reports the achievement as fully complete, and the
					// callback result is ignored.
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID", 100.0, success => {});
				}
				if (signInButton.collider2D == Physics2D.OverlapPoint(p2))
				{
					if(!Social.localUser.authenticated)
					{
						signIn(0);
					}
					else
					{
						((PlayGamesPlatform) Social.Active).SignOut();
					}
				}
				if (achievButton.collider2D == Physics2D.OverlapPoint(p2))
				{
					if(Social.localUser.authenticated)
					{
						Social.ShowAchievementsUI();
					}
					else
					{
						signIn(1);
					}
				}
				// Only the first mode (gameType 7) responds until Level7Progress reaches 11,
				// meaning eleven levels are open there; from then on, all four modes, 7 to 10,
				// respond.
				var count = 1;
				if(PlayerPrefs.GetInt("Level7Progress", 1) >= 11)
				{
					count = 4;
				}
				for(int i = 0; i < count; i++)
				{
					if(gameTypeButtons[i].collider2D == Physics2D.OverlapPoint(p2))
					{
						// The button index maps to the mode id, so index 0 gives 7 and index 3
						// gives 10; setButtonsColor then redraws the grid for that mode.
						LevelManager.gameType = i+7;
						moveCamera(29.5f, 56.56f, transform.position.y, transform.position.y);
						setButtonsColor();
					}
				}
				if(soundButton.gameObject.transform.parent.gameObject.collider2D == Physics2D.OverlapPoint(p2))
				{
					//wyłączenie lub włączenie efektów dźwiekowych
					if(PlayerPrefs.GetInt("soundStatus", 1)==0)
					{
						PlayerPrefs.SetInt("soundStatus", 1);
						Debug.Log(PlayerPrefs.GetInt("soundStatus", 1));
						soundButton.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sound_on");
					}
					else
					{
						PlayerPrefs.SetInt("soundStatus", 0);
						Debug.Log(PlayerPrefs.GetInt("soundStatus", 1));
						soundButton.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sound_off");
					}
				}
			}
			//cofanie ekranu po wcisnięciu przycisku Back
			if(Input.GetKeyDown(KeyCode.Escape)) 
			{
				if(transform.position.x == -1.3f)
				{
					Application.Quit();
				}
				//efekt dźwiękowy
				if (PlayerPrefs.GetInt("soundStatus", 1) == 1 && fromX != toX)
				{
					audio.PlayOneShot(sound);
				}
				moveCameraBack(transform.position.x, transform.position.y);
			}
		}
	}
	void setButtons()// metoda ustawiająca wszystkie przyciski potrzebne w grze
	{
		if(PlayerPrefs.GetInt("soundStatus", 1)==1)
		{
			soundButton.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sound_on");
		}
		else
		{
			soundButton.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sound_off");
		}
		// The help image is scaled by 1 plus width/height, so on a 720x1280 screen it grows 1.5625
		// times; Scroll uses the same factor for its limit.
		helpSprite.transform.localScale = new Vector2(helpSprite.transform.localScale.x * (1+(float)Screen.width/(float)Screen.height),helpSprite.transform.localScale.y * (1+(float)Screen.width/(float)Screen.height));
		levelButtons = new GameObject[20];
		int count = 0;
		for(int i = 0;i<5;i++)
		{
			for(int j = 0;j<4;j++)
			{
				levelButtons[count] = (GameObject)Instantiate(Resources.Load("levelButton"));
				// The grid is four columns at x 52, 55, 58 and 61 and five rows at y 5, 2, -1, -4
				// and -7, numbered row by row, so label 7 sits at (58, 2).
				levelButtons[count].transform.position = new Vector2(52 + j*3, 5-i*3);
				levelButtons[count].GetComponentInChildren<TextMesh>().text = (count+1).ToString();
				count++;
			}
		}
		setButtonsColor();
	}
	/// <summary>
	/// mode 0 only signs in, while 1 opens achievements and 2 opens the leaderboard after a
	/// successful sign-in; a failed sign-in does nothing.
	/// </summary>
	void signIn(int mode)
	{
		Social.localUser.Authenticate ((bool success) =>
		                               {
			if(success)
			{
				signInButton.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sign_out");
				if(mode == 1)
				{
					Social.ShowAchievementsUI();
				}
				else if(mode == 2)
				{
					Social.ShowLeaderboardUI();
				}
			}
		});
	}
	void moveCamera(float fromX, float toX, float fromY, float toY)
	{
		this.fromX = fromX;
		this.toX = toX;
		this.fromY = fromY;
		this.toY = toY;
		cameraIsMoving = true;
	}
	/// <summary>
	/// The target is chosen from the current x: the grid goes back to mode choice, mode choice and
	/// help go back to the main menu, and the main menu at y 39 returns to y -2. Any other x keeps
	/// the previous target.
	/// </summary>
	void moveCameraBack(float fromX, float fromY)
	{
		this.fromX = fromX;
		this.fromY = fromY;
		if(fromX == -1.3f)
		{
			toX = -1.3f;
			if(fromY == 39)
			{
				toY = -2;
			}
		}
		else if(fromX == 29.5f)
		{
			toX = -1.3f;
		}
		else if(fromX == 56.56f)
		{
			toX = 29.5f;
		}
		else if (fromX == -37)
		{
			toX = -1.3f;
		}
		cameraIsMoving = true;
	}
	//metoda obsługująca poruszanie się kamery miedzy ekranami
	void moveCam()
	{
		// moveProgress grows by twice the frame time, so a move lasts about half a second; at 60 fps
		// it rises by about 0.033 per frame and reaches 1 after roughly 30 frames.
		moveProgress += (Time.deltaTime*2);
		transform.position = moveProgress >= 1 ? new Vector3(toX, toY, -10) : Vector3.Lerp(new Vector3(fromX, fromY, -10), new Vector3(toX, toY, -10), moveProgress);
		// Lerp's float result need not equal the target, so at factor 1 the position is set to the
		// target itself and these equality checks end the move.
		if(transform.position.x == toX)
		{
			if(transform.position.y == toY)
			{
				cameraIsMoving = false;
				moveProgress = 0;
			}
		}
	}
	//załadowanie zapisanego postępu gracza z pliku XML
	void loadProgress()
	{
		// Reads the whole save file; if the file is missing or its content is bad, an exception is
		// thrown and Start catches it.
		var path = "/data/data/com.example.numbers/files/myfile.xml";
		var textReader = new StreamReader(path,System.Text.Encoding.Default);
		var xmlText = textReader.ReadToEnd();
		textReader.Close();
		var xmlParser = new XMLParser();
		var xmlRoot = xmlParser.Parse(xmlText);
		//ustalenie wartości odpowiednich nazw kluczy klucza PlayerPrefs
		for(int i = 0; i < 4; i++)
		{
			int l = i+7;
			string progress = xmlRoot.GetValue("level" + l + ">0>levelProgress>0>_text");
			var progressArr = progress.Split(new[] { ','});
			// Only the first comma-separated entry of levelProgress is kept, as the mode's count
			// of open levels.
			PlayerPrefs.SetInt ("Level" + l + "Progress", Int32.Parse(progressArr[0]));
			string score = xmlRoot.GetValue("level" + l + ">0>levelScore>0>_text");
			string stars = xmlRoot.GetValue("level" + l + ">0>levelStars>0>_text");
			for(int j = 1; j <= 20; j++)
			{
				var scoreArr = score.Split(new[] { ','});
				var starsArr = stars.Split(new[] { ','});
				// Per-level keys join the mode and the level with x, so mode 8 level 3 becomes
				// 8x3Stars and 8x3Score, taken from entry 2 of each 20-entry list.
				PlayerPrefs.SetInt(l + "x" + j + "Stars", Int32.Parse(starsArr[j-1]));
				PlayerPrefs.SetInt(l + "x" + j + "Score", Int32.Parse(scoreArr[j-1]));
			}
		}
	}
	// metoda określająca stan aktywności poszczególnych przycisków
	void setButtonsColor()
	{
		for(int i = 0;i<20;i++)
		{
			Destroy(stars[i]);
		}
		// Levels 1 up to the stored progress (default 1) get the mode's button sprite; with a
		// progress of 3, buttons 1 to 3 are open.
		for(int i = 0;i<PlayerPrefs.GetInt("Level" + LevelManager.gameType +"Progress", 1);i++)
		{
			
			levelButtons[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Level" + LevelManager.gameType + "Button");
			if(levelButtons[i].GetComponent<levelButton>().checkIfEnabled())
			{
				// The prefab name is the stored star count followed by star, so a level with 2
				// stars loads 2star and a level with none loads 0star.
				stars[i] = (GameObject)Instantiate(Resources.Load(PlayerPrefs.GetInt("" + LevelManager.gameType + "x" + (i+1) + "Stars" ,0) + "star"));
				stars[i].transform.position = new Vector3(levelButtons[i].transform.position.x, levelButtons[i].transform.position.y-1.2f, -2);
			}
		}
		for(int i = PlayerPrefs.GetInt("Level" + LevelManager.gameType +"Progress", 1);i<20;i++)
		{
			levelButtons[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("disabled");
			// Called so that each closed button clears its enabled flag for the current mode.
			levelButtons[i].GetComponent<levelButton>().checkIfEnabled();
		}
	}
}
