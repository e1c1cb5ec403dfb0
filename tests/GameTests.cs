// The jobs of the Game scene, each on a real level that has the board it needs. A block of row r
// and column c is named Block<r x size + c> and lies at (2c, -2r).
using UnityEngine;
using Xunit;

public class GameTests : Jobs
{
	[Fact]
	public void ALevelIsBuiltFromItsData_AndBlocksOnNeighbouringCellsStayApart()
	{
		// On this 4-wide board Block4 is row 1, column 0 at (0,-2), and Block13 is row 3, column
		// 1; side by side, Block4 and Block5 are 2 units apart.
		StartLevel(7, 9);
		Assert.Equal(4, LevelGenerator.gameSize);
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("Number").Length);
		Assert.Equal("three", Sprite("Block4"));
		Assert.Equal(new Vector3(0, -2, 0), Position("Block4"));
		Assert.Equal("two", Sprite("Block5"));
		Assert.Equal(new Vector3(2, -2, 0), Position("Block5"));
		Assert.Equal("minus4", Sprite("Block13"));
	}

	[Fact]
	public void ADragShowsGreenDotsAndSlidesToTheEdge()
	{
		// Block6 returns to (0,-4) on this level, so the board is 3 wide; the drag starts on
		// Block3 at (0,-2), which keeps its name after sliding to (4,-2), leaving dots at x 2 and
		// 4.
		StartLevel(7, 2);
		Play("down 0 -2", "move 3 -2");
		GameObject[] dots = GameObject.FindGameObjectsWithTag("Dot");
		Assert.Equal(new[] { 2f, 4f }, System.Array.ConvertAll(dots, dot => dot.transform.position.x));
		Assert.Equal("GreenDot", dots[0].GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("RIGHT", Play("up 3 -2"));
		Assert.Equal(new Vector3(4, -2, 0), Position("Block3"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Dot"));
	}

	[Fact]
	public void AStopBlockStopsASlide_AndAMoveableBlockadeSlidesToo()
	{
		StartLevel(7, 10);
		// The finger stops at (4,-3), but the slide carries Block2 on to (4,-4).
		Drag(4, 0, 0, -3);
		Assert.Equal(new Vector3(4, -4, 0), Position("Block2"));

		StartLevel(7, 15);
		Drag(8, -4, -3, 0);
		Assert.Equal(new Vector3(6, -4, 0), Position("Block14"));
	}

	[Fact]
	public void AnOvershootShowsRedDots_ThenGoesBackWithTheBadMoveSound()
	{
		StartLevel(7, 9);
		// The red dots and the bad_move sound come with no change: Block4 and Block12 keep their
		// cells and numbers.
		Play("down 0 -2", "move 0 -5");
		Assert.Equal("RedDot", GameObject.FindGameObjectsWithTag("Dot")[0].GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("sound bad_move", Play("up 0 -5"));
		Assert.Equal(new Vector3(0, -2, 0), Position("Block4"));
		Assert.Equal("three", Sprite("Block4"));
		Assert.Equal(new Vector3(0, -6, 0), Position("Block12"));
		Assert.Equal("seven", Sprite("Block12"));
	}

	[Fact]
	public void AMergeBelowTheTargetMakesOneBlock_AndUndoBringsBothBack()
	{
		StartLevel(7, 2);
		// Block6, showing one, slides right into Block8 at (4,-4), which goes from four to five;
		// the tap at (5,3.5) then brings both back.
		Drag(0, -4, 3, 0);
		Assert.Null(GameObject.Find("Block6"));
		Assert.Equal("five", Sprite("Block8"));
		Play("tap 5 3.5");
		Assert.Equal("one", Sprite("Block6"));
		Assert.Equal(new Vector3(0, -4, 0), Position("Block6"));
		Assert.Equal("four", Sprite("Block8"));
	}

	[Fact]
	public void ASumAtTheTargetLocks_AndAPairCancellingToZeroVanishes()
	{
		StartLevel(7, 2);
		// Block2 slides down onto Block8 and the sum reaches 7, so Block8 shows done7 and is
		// retagged Blockade.
		Assert.Contains("sound complete", Drag(4, 0, 0, -3));
		Assert.Equal("done7", Sprite("Block8"));
		Assert.Equal("Blockade", GameObject.Find("Block8").tag);
		Assert.Null(GameObject.Find("Block2"));

		StartLevel(7, 7);
		Drag(6, 0, 0, -3);
		Assert.Null(GameObject.Find("Block3"));
		Assert.Null(GameObject.Find("Block7"));
	}

	[Fact]
	public void AnArrowTurnsABlock()
	{
		StartLevel(7, 16);
		// Dragged right from (2,-6), the block ends at (4,0), four cells higher.
		Drag(2, -6, 3, 0);
		Assert.Equal(new Vector3(4, 0, 0), Position("Block16"));
	}

	[Fact]
	public void CompletingALevelStoresTheResult_AndOpensTheGridAtTheNextLevel()
	{
		StartLevel(7, 1);
		Assert.Contains("scene MainMenu", Drag(0, -4, 3, 0));
		Assert.Equal(2, PlayerPrefs.GetInt("Level7Progress", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("7x1Score", 0));
		Assert.Equal(3, PlayerPrefs.GetInt("7x1Stars", 0));
		Assert.Equal(56.56f, CameraX);
		// Level buttons stand 3 apart from x 52, so level 2's button at (55,5) is now open.
		Assert.Equal("Level7Button", SpriteAt(55, 5));
	}

	[Fact]
	public void BackFromALevelReturnsToItsGrid()
	{
		StartLevel(8, 3);
		Assert.Contains("scene MainMenu", Play("back"));
		Assert.Equal(56.56f, CameraX);
		// Back from mode 8 opens mode 8's grid, with its first button at (52,5).
		Assert.Equal("Level8Button", SpriteAt(52, 5));
	}
}
