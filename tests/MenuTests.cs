// The jobs of the intro and the main menu.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The camera's x tells which screen shows: -1.3 the menu, 29.5 the mode screen, -37 help, 56.56 a
/// level grid.
/// </summary>
public class MenuTests : Jobs
{
	[Fact]
	public void IntroOpensTheMenuAfterThreeSeconds_AndTheContactMeowsOnlyWithSoundOn()
	{
		Start("Intro");
		// At 2.9 seconds the meow has played but the menu has not opened; 0.2 more, 3.1 in all,
		// opens it.
		string intro = Play("wait 2.9");
		Assert.Contains("sound meow", intro);
		Assert.DoesNotContain("scene MainMenu", intro);
		Assert.Contains("scene MainMenu", Play("wait 0.2"));

		Start("Intro", ("soundStatus", 0));
		// With soundStatus 0 saved, nothing with meow is printed in 3.2 seconds.
		Assert.DoesNotContain("meow", Play("wait 3.2"));
	}

	[Fact]
	public void PlayHelpAndBackMoveBetweenScreens_AndBackAtTheMenuQuits()
	{
		Start("MainMenu");
		Play("tap -1.3 4");
		Assert.Equal(29.5f, CameraX);
		Assert.Contains("sound back", Play("back"));
		Assert.Equal(-1.3f, CameraX);
		// The help button reports an achievement at 100 as well as moving the camera.
		Assert.Contains("achievement YOUR_ACHIEVEMENT_ID 100", Play("tap -1.3 1"));
		Assert.Equal(-37f, CameraX);
		Play("back");
		Assert.Equal(-1.3f, CameraX);
		Play("back");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AModeOpensItsGridFromStoredProgress_AndLaterModesWaitForElevenLevelsOfSeven()
	{
		Start("MainMenu", ("Level7Progress", 3), ("7x1Stars", 2));
		// With progress 3, the button at (29.5,1) leaves the camera on the mode screen; the one at
		// y 4 opens mode 7's grid.
		Play("tap -1.3 4", "tap 29.5 1");
		Assert.Equal(29.5f, CameraX);
		Play("tap 29.5 4");
		Assert.Equal(56.56f, CameraX);
		// Buttons stand 3 apart from x 52: level 3 at 58 is open, level 4 at 61 disabled, and the
		// 2-star clone sits under level 1.
		Assert.Equal("Level7Button", SpriteAt(58, 5));
		Assert.Equal("disabled", SpriteAt(61, 5));
		Assert.Equal(new Vector3(52, 3.8f, -2), Position("2star(Clone)"));

		Start("MainMenu", ("Level7Progress", 11));
		// At progress 11 the button at y -5 opens mode 10's grid and sets gameType.
		Play("tap -1.3 4", "tap 29.5 -5");
		Assert.Equal(56.56f, CameraX);
		Assert.Equal(10, LevelManager.gameType);
		Assert.Equal("Level10Button", SpriteAt(52, 5));
	}

	[Fact]
	public void AnOpenLevelButtonStartsThatLevel_AndAClosedOneDoesNothing()
	{
		Start("MainMenu", ("Level7Progress", 2));
		Play("tap -1.3 4", "tap 29.5 4");
		// Progress 2 leaves level 3 closed; level 2 removes the ad banner and loads Game with that
		// mode and level.
		Assert.DoesNotContain("scene Game", Play("tap 58 5"));
		string started = Play("tap 55 5");
		Assert.Contains("ad banner removed", started);
		Assert.Contains("scene Game", started);
		Assert.Equal(7, LevelManager.gameType);
		Assert.Equal(2, LevelManager.level);
	}

	[Fact]
	public void ATouchDragScrollsTheHelpImage_NeverBelowNine()
	{
		Start("MainMenu");
		// The image follows the finger up, is held at y 9 when dragged down, and stays there
		// through a sideways drag.
		Play("tap -1.3 1", "down -37 0", "move -37 1");
		Assert.True(Position("helpSprite").y > 9);
		Play("move -37 -9", "up -37 -9");
		Assert.Equal(9, Position("helpSprite").y);
		Play("down -37 0", "move -36 0", "up -36 0");
		Assert.Equal(9, Position("helpSprite").y);
	}

	[Fact]
	public void SignInAndOut_AndAchievementsAndLeaderboardSignInFirst()
	{
		Start("MainMenu");
		// Signed out, achievements and leaderboard sign in first; once signed in, only the click
		// and the shown line are printed.
		string achievements = Play("tap -1.3 -5");
		Assert.Contains("signed in\nachievements shown", achievements);
		Assert.Equal("sign_out", Sprite("signInButton"));
		Assert.Contains("signed out", Play("tap -1.3 -8"));
		Assert.Equal("sign_in", Sprite("signInButton"));
		Assert.Contains("signed in\nleaderboard shown", Play("tap -1.3 -2"));
		Assert.Equal("leaderboard shown\n", Play("tap -1.3 -2").Replace("sound click\n", ""));
		Assert.Equal("achievements shown\n", Play("tap -1.3 -5").Replace("sound click\n", ""));
	}

	[Fact]
	public void TheSoundButtonFlipsSound_AndAButtonIsPressedWhileHeldAndClicksOnlyWithSoundOn()
	{
		Start("MainMenu");
		Play("down -1.3 4");
		Assert.Contains("playButton Untagged (-1.3, 4, 0) playButton - pressed", Play("show"));
		Assert.Contains("sound click", Play("up -1.3 4", "back"));
		// The tap flips soundStatus and the button's sprite; with sound off nothing is heard, and
		// turning it back on clicks.
		Play("tap 2.5 6.5");
		Assert.Equal(0, PlayerPrefs.GetInt("soundStatus", 1));
		Assert.Equal("sound_off", Sprite("soundButton"));
		Assert.DoesNotContain("sound", Play("tap -1.3 4", "back"));
		Assert.Contains("sound click", Play("tap 2.5 6.5"));
		Assert.Equal("sound_on", Sprite("soundButton"));
	}

	[Fact]
	public void TheFirstStartImportsTheOldSaveFile_AndStartsWithoutOne()
	{
		string path = "/data/data/com.example.numbers/files/myfile.xml";
		// Twenty entries, all 0 but the third, so level 3 of each mode gets score and stars 2.
		string list = "0,0,2," + string.Join(",", new int[17]);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n"
			+ "<level7><levelProgress>12</levelProgress><levelScore>" + list + "</levelScore><levelStars>" + list + "</levelStars></level7>\n"
			+ "<level8><levelProgress>3</levelProgress><levelScore>" + list + "</levelScore><levelStars>" + list + "</levelStars></level8>\n"
			+ "<level9><levelProgress>1</levelProgress><levelScore>" + list + "</levelScore><levelStars>" + list + "</levelStars></level9>\n"
			+ "<level10><levelProgress>1</levelProgress><levelScore>" + list + "</levelScore><levelStars>" + list + "</levelStars></level10>");
		try
		{
			Start("MainMenu");
			Play("tap -1.3 4", "tap 29.5 4");
		}
		finally
		{
			File.Delete(path);
		}
		Assert.Equal(12, PlayerPrefs.GetInt("Level7Progress", 1));
		Assert.Equal(2, PlayerPrefs.GetInt("8x3Stars", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("8x3Score", 0));
		// Four buttons a row, rows 3 apart from y 5: level 12 is at (61,-1) and is open, level 13
		// at (52,-4) is not.
		Assert.Equal("Level7Button", SpriteAt(61, -1));
		Assert.Equal("disabled", SpriteAt(52, -4));

		Start("MainMenu");
		// With the file deleted, the import prints File not found and only level 1 is open.
		Assert.Contains("File not found", Play("tap -1.3 4", "tap 29.5 4"));
		Assert.Equal("Level7Button", SpriteAt(52, 5));
		Assert.Equal("disabled", SpriteAt(55, 5));
	}
}
