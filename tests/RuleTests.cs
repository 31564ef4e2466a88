/*
 * xUnit tests that drive the game through action strings passed to Game.Do and then check scene
 * objects found by path. Each test builds its own Game in a using block, so it is disposed when
 * the test ends. The tests cover a duplicate GameManager, the road wrap, dressup presses, the
 * countdown and a hurdle crash.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the gameplay rests on, where the game's code branches or can go wrong.
/// </summary>
public class RuleTests
{
	[Fact]
	public void GameManager_SecondTaggedCopyDestroysItselfWithoutMarkingTheApplicationQuitting()
	{
		using Game game = new Game();
		// The private static flag is reset first because static state is not cleared between Game
		// instances, so the last assertion sees only what the copy's removal did.
		FieldInfo quitting = typeof(Singleton<GameManager>).GetField("applicationIsQuitting", BindingFlags.NonPublic | BindingFlags.Static);
		quitting.SetValue(null, false);
		GameObject copy = new GameObject("GameManager") { tag = "GameManager" };
		copy.AddComponent<GameManager>();
		game.Do("");
		// Unity's bool conversion of an object is false once it has been destroyed.
		Assert.False(copy);
		Assert.Single(GameObject.FindGameObjectsWithTag("GameManager"));
		Assert.False((bool)quitting.GetValue(null));
		Assert.Same(GameObject.FindGameObjectsWithTag("GameManager")[0], GameManager.Instance.gameObject);
	}

	[Fact]
	public void Road_EachLayerPast1024JumpsTo1024BelowItsPartner()
	{
		using Game game = new Game();
		game.Do("GameNavigationController.PushPanel MiniGamePanel", "OnPlayButtonClicked");
		Transform first = game["Road/0"].transform, second = game["Road/1"].transform;
		// The first layer is at 1025, which is past 1024, and its partner is at 10, so it should
		// land at 10 - 1024 = -1014, give or take 0.1.
		first.localPosition = new Vector3(0, 1025);
		second.localPosition = new Vector3(0, 10);
		game.Do("");
		Assert.InRange(first.localPosition.y, -1014.1f, -1013.9f);
		second.localPosition = new Vector3(0, 1030);
		game.Do("");
		Assert.InRange(second.localPosition.y, first.localPosition.y - 1024.1f, first.localPosition.y - 1023.9f);
	}

	[Fact]
	public void Dressup_AnyFourPressesShowNextAndAnUnknownCategoryOpensNoGrid()
	{
		using Game game = new Game();
		// After three presses of the same category, Next stays hidden. The fourth press uses an
		// unknown category and still shows Next, so presses are counted rather than distinct
		// categories.
		game.Do("GameNavigationController.PushPanel DressupPanel", "OnThinkingBubbleClicked", "LoadGridItems Shirt", "LoadGridItems Shirt", "LoadGridItems Shirt");
		Assert.False(game["NextButton"].activeSelf);
		Assert.Contains("buttonClickSound", game.Do("LoadGridItems Jim"));
		Assert.True(game["NextButton"].activeSelf);
		Assert.All(new[] { "Shirts", "Pants", "Shoes", "Caps" }, grid => Assert.False(game["SideGrid/" + grid + "Grid"].activeSelf));
	}

	static void PlayPastTutorial(Game game)
	{
		// Two tutorial taps with 1.5-second waits start the timed run.
		game.Do("GameNavigationController.PushPanel MiniGamePanel", "OnPlayButtonClicked", "wait 1.5", "OnTapLeft", "wait 1.5", "OnTapRight");
	}

	[Fact]
	public void CarCountdown_SpeedsTheRoadAt45And30And15ThenRetryAndLaterRunsSkipTheTutorial()
	{
		using Game game = new Game();
		PlayPastTutorial(game);
		background_movement road = game.Get<background_movement>("Road/0");
		// Each 15-second wait lowers the clock one step and raises the road speed.
		foreach ((string seconds, float speed) in new[] { ("45", 0.8f), ("30", 1f), ("15", 1.2f) })
		{
			game.Do("wait 15");
			Assert.Equal(seconds, game.Get<UILabel>("Clock/Secs").text);
			Assert.Equal(speed, road.speed.y);
		}
		Assert.False(game["RetryPanel"].activeSelf);
		game.Do("wait 15");
		Assert.True(game["RetryPanel"].activeSelf && !game["Clock"].activeSelf && !road.enabled);
		// On the run after a retry, Skip appears and the hurdle is live at once.
		game.Do("OnRetryClicked", "");
		Assert.True(game["SkipButton"].activeSelf);
		game.Do("OnPlayButtonClicked");
		Assert.True(game["Road/Hurdle0"].activeSelf);
	}

	[Fact]
	public void CarHurdle_StopsTimerAndRoadAndShowsRetry()
	{
		using Game game = new Game();
		PlayPastTutorial(game);
		// Hitting a hurdle ends the run with the score still at 0.
		Assert.Contains("mouseTrapSound", game.Do("CarController.OnTriggerEnter Hurdle1"));
		Assert.False(game["Clock"].activeSelf);
		Assert.False(game.Get<background_movement>("Road/0").enabled || game.Get<background_movement>("Road/1").enabled);
		Assert.True(game["RetryPanel"].activeSelf && game["Road/Car/Blast"].activeSelf);
		Assert.Equal("0", game.Get<UILabel>("Score").text);
	}
}
