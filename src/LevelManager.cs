/*
 * Carries the chosen mode and level from the menu to the Game scene, and tells the menu when a
 * level hands back to it (levSel), so that it opens the level grid.
 */
public class LevelManager
{
	public static int gameType = 7;
	public static int level;
	public static bool levSel;
	public static void setLevel(int gameType, int level)
	{
		LevelManager.gameType = gameType;
		LevelManager.level = level;
	}
}
