/*
 * Checks the scenes around play through Play and Engine: the menu (scene 0), the level (scene 1),
 * the shop (scene 2) and the lose screen (scene 6). Each test asserts Application.loadedLevel one
 * frame after the input, since a scene change shows up only on a later frame. Money, unlocks and
 * the last completed level are read back through GameManagerScript.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 5: the menu, the lose screen, the load screen, the shop and the progress kept between scenes.
/// </summary>
public class ScreenTests
{
	[Fact]
	public void LoadScreenActivatesTheLevelAfterLoadTime()
	{
		Play.Start(1);
		loadScreenScript loading = Play.Get<loadScreenScript>("LoadScreen");
		// After 748 frames the load screen is still up. Frame 749 activates the level and hides
		// the screen.
		Engine.Frames(748);
		Assert.False(loading.levelActive);
		Assert.True(loading.gameObject.active);
		Engine.Frame();
		Assert.True(loading.levelActive);
		Assert.False(loading.gameObject.active);
	}

	[Fact]
	public void MenuStartsOnAnyOtherKeyOpensTheShopAndTakesTheCheat()
	{
		Play.Start(0);
		Engine.Frame("2", "4", "6");
		// Holding 2, 4 and 6 and then adding n and m switches on invulnerability and stays on the
		// menu.
		Engine.Frame("2", "4", "6", "n", "m");
		Engine.Frame();
		Assert.True(scoreScript.invulnerable);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Frame("a");
		Engine.Frame("a", "x");
		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);
		Play.Start(0);
		Engine.Frame("mouse0");
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LoseScreenReturnsToTheMenuOnAnyKey()
	{
		Play.Start(6);
		Engine.Frame();
		Assert.Equal(6, Application.loadedLevel);
		Engine.Frame("q");
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// Moves the mouse to (x, y), presses mouse0 for one frame, then runs one more frame so a scene
	/// change can take effect.
	/// </summary>
	static void Click(float x, float y)
	{
		Engine.mouse = new Vector3(x, y, 0f);
		Engine.Frame("mouse0");
		Engine.Frame();
	}

	[Fact]
	public void ShopUnlocksAPaidItemAndReplaysTheLastLevel()
	{
		Play.Start(2);
		Click(200f, 288f);
		Assert.True(GameManagerScript.isMultiMissileUnlocked());
		// Buying the missile leaves 500 money, and its shop entry is hidden.
		Assert.Equal(500f, GameManagerScript.getPlayersMoney());
		Assert.False(Play.Find("MultiMissile").active);
		Click(416f, 96f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ShopRefusesTooLittleMoneyAndNextFollowsTheLastLevel()
	{
		Play.Start(2);
		Click(320f, 288f);
		// The refused purchase leaves the money at 900 and keeps the beam entry showing.
		Assert.Equal(900f, GameManagerScript.getPlayersMoney());
		Assert.True(Play.Find("ChargedLaserBeam").active);
		GameManagerScript.changeLastLevelCompleted(3);
		Click(224f, 96f);
		// With last level 3, Next loads scene 4. With last level 4, it loads scene 2 instead.
		Assert.Equal(4, Application.loadedLevel);
		Play.Start(2);
		GameManagerScript.changeLastLevelCompleted(4);
		Click(224f, 96f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ProgressOutlivesScenesAndLivesStayAtSeven()
	{
		Play.Start(0);
		GameManagerScript.addToPlayersMoney(100f);
		GameManagerScript.unlockEnergyDisc();
		GameManagerScript.changeLastLevelCompleted(3);
		scoreScript.Score = 1200f;
		scoreScript.quadCombo = 2;
		Engine.Frame("space");
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Play.Find("Score").active);
		scoreScript.lives = 9;
		Engine.Frame();
		// Lives set to 9 read 7 one frame later, while money (900 + 100), unlocks, last level,
		// score and combo all carry over from the menu into scene 1.
		Assert.Equal(7, scoreScript.lives);
		Assert.Equal(1000f, GameManagerScript.getPlayersMoney());
		Assert.True(GameManagerScript.isEnergyDiscUnlocked());
		Assert.Equal(3, GameManagerScript.getLastLevelCompleted());
		Assert.Equal(1200f, scoreScript.Score);
		Assert.Equal(2, scoreScript.quadCombo);
	}
}
