/*
 * Plays every part of the game end to end: each test opens a Game, which builds the scene and
 * drives it through Commands, then checks the panel stack, the active flags and the log lines that
 * the stubs print for sounds, ads, analytics and links. Disposing the Game quits the stub engine,
 * which destroys every root, saves PlayerPrefs and resets the clock, time scale, volume and
 * orientation, so each test starts from a fresh scene. Static state outside that reset, such as
 * the screen resolution and the billing switch, is put back by the test that changes it. Where a
 * test quits and then opens a Game with relaunch, it checks what survived the quit, because that
 * constructor keeps PlayerPrefs instead of clearing them.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each part of the game, played on the host's scene with the host's commands.
/// </summary>
public class GameplayTests
{
	[Fact]
	public void Boot_FirstLaunchShowsConsentAndStoredConsentGoesStraightToMainMenu()
	{
		// Without stored consent, the launch stops at the consent popup alone.
		using (new Game(consented: false))
			Assert.Equal("panels: GDPRConsentPopup", Commands.Stack);
		using (Game game = new Game())
		{
			// The Game does not clear its output at launch, so this first Do returns everything
			// printed while the scene was built, including the main menu's screen view; with
			// consent stored, the menu opens over the popup at once.
			Assert.Contains("[analytics] screen Main Menu Screen", game.Do(""));
			Assert.Equal("panels: GDPRConsentPopup > MainMenu", Commands.Stack);
		}
	}

	[Fact]
	public void Consent_AgreeStoresItEnablesAnalyticsAndAdsAndOpensMainMenuASecondLater()
	{
		using Game game = new Game(consented: false);
		// The popup's scale tween is expected to be running straight after launch.
		Assert.True(game.Get<TweenScale>("PanelContainer").enabled);
		// Agreeing is expected to store 1 under the ads key, log the consent screen, enable the ad
		// manager and show the tick.
		string said = game.Do("OnAgree AgreeButton");
		Assert.Equal(1, PlayerPrefs.GetInt(GameManager.ADS_ENABLED, 0));
		Assert.Contains("[analytics] screen GDPRConsent Screen", said);
		Assert.True(Game.Find<AdvertisementManager>().enabled);
		Assert.True(game["PanelContainer/Tick"].activeSelf);
		// The two waits bracket the switch: the popup is still on top after 0.9 seconds, and the
		// main menu is on top by 1 second.
		game.Do("wait 0.9");
		Assert.Equal("GDPRConsentPopup", game.Top.name);
		game.Do("wait 0.1");
		Assert.Equal("MainMenu", game.Top.name);
	}

	[Fact]
	public void ConsentWithdrawal_LogsFirstThenSilencesAnalyticsAndAdsAndReturnsToConsent()
	{
		using Game game = new Game();
		// Crossing out of the withdrawal panel returns to the main menu and changes nothing.
		game.Do("GameNavigationController.PushPanel GDPRConsentWithdrawal", "OnCross");
		Assert.Equal("MainMenu", game.Top.name);
		game.Do("GameNavigationController.PushPanel GDPRConsentWithdrawal");
		string said = game.Do("OnAgree");
		// StartsWith pins the order: the withdrawal event is logged first, while analytics still
		// prints, and only then is the banner hidden.
		Assert.StartsWith("[analytics] event GDPR / GDPR WITHDRAWAL / Agree / 0\n[ads] banner hidden", said);
		// A default of 1 makes the check prove that 0 was stored, not that the key is absent.
		Assert.Equal(0, PlayerPrefs.GetInt(GameManager.ADS_ENABLED, 1));
		Assert.True(game["Tick"].activeSelf);
		// After withdrawal, screen views, banners and interstitials print nothing at all, and a
		// second later only the consent popup is left.
		Assert.Equal("", game.Do("GoogleAnalytics.LogScreenView Menu", "AdvertisementManager.ShowBannerAd", "AdvertisementManager.ShowAd GAMEOVER", "wait 1"));
		Assert.Equal("panels: GDPRConsentPopup", Commands.Stack);
	}

	[Fact]
	public void MainMenu_ButtonsOpenTheirPanelsAndSoundButtonMutesAndUnmutes()
	{
		using Game game = new Game();
		// The menu music started at launch, so its line is read from the launch output.
		Assert.Contains("[sound] Play menuBGSound", game.Do(""));
		string said = game.Do("OnPlayButtonClicked");
		Assert.Equal("ConversationPanel", game.Top.name);
		// Play opens the conversation and shows an interstitial on the way.
		Assert.Contains("[ads] interstitial shown", said);
		foreach ((string button, string panel) in new[] { ("OnFeedBackClicked", "RateUsPanel"), ("OnStoreButtonClicked", "Store"),
			("OnDailyBonusClicked", "DailyBonusPopup"), ("OnPrivacyPolicyButtonClicked", "PrivacyPolicyPanel") })
		{
			// Popping first returns to the main menu, so each button is pressed from the same
			// place.
			game.Do("GameNavigationController.PopMenu", button);
			Assert.Equal(panel, game.Top.name);
		}
		game.Do("GameNavigationController.PopMenu", "OnSoundButtonClicked");
		// Volume goes to 0 and back to 1; the engine's quit resets it to 1, so a test that ends
		// muted does not carry that into the next test.
		Assert.Equal(0, AudioListener.volume);
		Assert.True(game["SoundOff"].activeSelf && !game["SoundOn"].activeSelf);
		game.Do("OnSoundButtonClicked");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(game["SoundOn"].activeSelf && !game["SoundOff"].activeSelf);
	}

	[Fact]
	public void MorningStory_Option2LeadsThroughMomToShowerAndSkipShowsNextVisit()
	{
		using Game game = new Game();
		// Five seconds into the first visit, both options show and there is no skip button yet.
		game.Do("OnPlayButtonClicked", "wait 5");
		Assert.True(game["Option1"].activeSelf && game["Option2"].activeSelf);
		Assert.False(game["SkipButton"].activeSelf);
		// Option 2 brings the door knock and Mom within 12 seconds, and four taps with 9-second
		// waits then reach the shower.
		string said = game.Do("OnOptionSelected Option2", "wait 12");
		Assert.Contains("[sound] PlayOneShot doorKnockSound", said);
		Assert.True(game["Mommy"].activeSelf);
		for (int tap = 1; tap <= 4; tap++)
			game.Do("OnTaptoContinue", "wait 9");
		Assert.Equal("ShowerPanel", game.Top.name);
		// Back at the main menu and playing again, the skip button shows on this second visit, and
		// Option 1 now goes straight to the shower.
		game.Do("GameNavigationController.PopMenuToState MainMenu", "OnPlayButtonClicked", "");
		Assert.True(game["SkipButton"].activeSelf);
		game.Do("wait 5", "OnOptionSelected Option1");
		Assert.Equal("ShowerPanel", game.Top.name);
	}

	[Fact]
	public void Shower_EachStepEnablesTheNextToolAndDisablesThePreviousOne()
	{
		using Game game = new Game();
		game.Do("GameNavigationController.PushPanel ShowerPanel", "");
		// The tools in the order they unlock; at first, only the toothbrush collider is enabled.
		string[] steps = { "ToothBrush", "Shower", "BodyWash", "Sponge", "Shampoo", "Shower2", "Towel" };
		Assert.Equal(new[] { true, false, false, false, false, false, false }, steps.Select(step => game.Get<BoxCollider>("BottomGrid/" + step).enabled));
		game.Do("OnGridItemsClicked ToothBrush");
		Assert.True(game["ToothBrushTool"].activeSelf && game["ProgressBar"].activeSelf);
		// Each call enables step i with a white tint and disables step i − 1; for example, calling
		// it for Shower enables Shower and disables ToothBrush.
		for (int i = 1; i < steps.Length; i++)
		{
			game.Do("ActiveNextCleaningItem " + steps[i]);
			Assert.True(game.Get<BoxCollider>("BottomGrid/" + steps[i]).enabled);
			Assert.Equal(Color.white, game.Get<UITexture>("BottomGrid/" + steps[i]).color);
			Assert.False(game.Get<BoxCollider>("BottomGrid/" + steps[i - 1]).enabled);
		}
		// After the towel, Next hides the whole grid, and the next button then opens bag packing.
		game.Do("ActiveNextCleaningItem Next");
		Assert.False(game["BottomGrid"].activeSelf);
		game.Do("OnNextBtnClicked");
		Assert.Equal("ItemsCollectionPanel", game.Top.name);
	}

	[Fact]
	public void BagPacking_BubbleMakesBagItemsInteractiveAndNextOpensDressup()
	{
		using Game game = new Game();
		game.Do("GameNavigationController.PushPanel ItemsCollectionPanel", "");
		// The bag items stay untouchable until the thinking bubble is clicked, which also swaps
		// the tap hint for the items hint.
		Assert.False(game.Get<BoxCollider>("Book").enabled);
		game.Do("OnThinkingBubbleClicked");
		Assert.All(new[] { "Book", "Pencil", "LunchBox", "Bottle" }, item => Assert.True(game.Get<BoxCollider>(item).enabled));
		Assert.True(game["ItemsGesture"].activeSelf && !game["TapGesture"].activeSelf);
		game.Do("OnNextBtnClicked");
		Assert.Equal("DressupPanel", game.Top.name);
	}

	[Fact]
	public void Dressup_CategoriesOpenOneGridItemsDressJimAndLockedOnesAskForAVideo()
	{
		using Game game = new Game();
		// Loading caps shows only the caps grid and gives the caps button its pressed texture,
		// while the other buttons keep their plain ones.
		game.Do("GameNavigationController.PushPanel DressupPanel", "OnThinkingBubbleClicked", "LoadGridItems Caps");
		Assert.True(game["SideGrid/CapsGrid"].activeSelf && !game["SideGrid/ShirtsGrid"].activeSelf);
		Assert.Equal(new[] { "Shirt", "Pants", "Shoes", "CapsPressed" }, new[] { "Shirt", "Pants", "Shoes", "Caps" }.Select(button => game.Get<UITexture>("Grid/" + button).mainTexture.name));
		// Item 1 is free: it brings particles, a click sound and the cap on Jim, the same Texture
		// object that Resources.Load returns, because the stub caches each loaded texture by path.
		string said = game.Do("OnCapsSelectionClicked CapsGrid/1");
		Assert.Contains("[particles] Play", said);
		Assert.Contains("[sound] PlayOneShot buttonClickSound", said);
		Assert.Same(Resources.Load<Texture>("Dressup/Caps/1"), game.Get<UITexture>("Jim/JimCap").mainTexture);
		// Item 5 prints only the trash sound, yet it still puts texture 5 on Jim.
		said = game.Do("OnCapsSelectionClicked CapsGrid/5");
		Assert.Equal("[sound] PlayOneShot trashSound", said.Trim());
		Assert.Equal("5", game.Get<UITexture>("Jim/JimCap").mainTexture.name);
		// Item 2 is locked, so it asks for a video instead.
		game.Do("OnCapsSelectionClicked CapsGrid/2");
		Assert.Equal("WatchVideoPopUp", game.Top.name);
		// With shirts and pants loaded, the next button stays hidden; after shoes are loaded, it
		// leads to the walk to school.
		game.Do("OnCloseClicked", "LoadGridItems Shirt", "LoadGridItems Pants");
		Assert.False(game["NextButton"].activeSelf);
		game.Do("LoadGridItems Shoes", "OnNextBtnClicked");
		Assert.Equal("BacktoSchoolPanel", game.Top.name);
	}

	[Fact]
	public void UnlockByVideo_UnlocksAndSavesTheItemShowsCongratulationsAndRemovesItsLock()
	{
		using Game game = new Game();
		// Choosing locked shirt 3 fills the video popup with the item's name and picture.
		game.Do("GameNavigationController.PushPanel DressupPanel", "OnThinkingBubbleClicked", "LoadGridItems Shirt", "OnShirtSelectionClicked ShirtsGrid/3");
		Assert.Equal("Shirt", game.Get<UILabel>("ItemName").text);
		Assert.Equal("3", game.Get<UITexture>("ItemImage").mainTexture.name);
		// The rewarded video unlocks shirt 3 with the success sound, and the unlock is expected in
		// the prefs file, which only PlayerPrefs.Save writes.
		string said = game.Do("OnWatchVideoClicked");
		Assert.Contains("[ads] rewarded video watched\n[sound] PlayOneShot iapSuccessSound", said);
		Assert.False(GameManager.Instance.ShirtsDictionary["3"].isLocked);
		Assert.Contains("\"3_Shirt\":\"False\"", System.IO.File.ReadAllText(Application.persistentDataPath + "/playerprefs.json"));
		Assert.Equal("CongratzPopup", game.Top.name);
		Assert.Equal("Shirt", game.Get<UILabel>("ItemName").text);
		// The congratulations popup is expected to show the item at 290 by 145.
		Assert.Equal((290, 145), (game.Get<UITexture>("ItemImage").width, game.Get<UITexture>("ItemImage").height));
		// Five seconds in, the popup starts fading; a second later it is gone, shirt 3's lock is
		// hidden and shirt 4's lock still shows.
		game.Do("wait 5");
		Assert.True(game.Top.GetComponent<TweenAlpha>().enabled);
		game.Do("wait 1");
		Assert.Equal("DressupPanel", game.Top.name);
		Assert.False(game["SideGrid/ShirtsGrid/3/Lock"].activeSelf);
		Assert.True(game["SideGrid/ShirtsGrid/4/Lock"].activeSelf);
	}

	[Fact]
	public void WalkToSchool_IntroThenTapsRunTheFiveStepsAndLaterTapsDoNothing()
	{
		using Game game = new Game();
		// After 5 seconds, George and his line appear; after 7 more seconds, the tap prompt
		// appears.
		game.Do("GameNavigationController.PushPanel BacktoSchoolPanel", "wait 5");
		Assert.True(game["Scene1/George"].activeSelf && game["Scene1/GeorgeDialog"].activeSelf);
		game.Do("wait 7");
		Assert.True(game["TapToContinue"].activeSelf);
		game.Do("OnTaptoContinue", "wait 6");
		Assert.True(game["Scene1/Option1"].activeSelf);
		// Option 2 sets Jim's reply, and then each tap with its wait brings the next scene: the
		// bag on the floor with Jim fallen, then the cat, then scene 4 in place of scene 1.
		game.Do("OnOptionSelected Option2");
		Assert.Equal("I should run away and ignore George.", game.Get<UILabel>("Scene1/JimDialog/JimText").text);
		game.Do("wait 3", "OnTaptoContinue", "wait 3");
		Assert.True(game["Scene2/BagOnFloor"].activeSelf);
		Assert.Equal("JimFallen", game.Get<UITexture>("Scene1/Jim").mainTexture.name);
		game.Do("OnTaptoContinue", "wait 2");
		Assert.True(game["Scene3/Cat"].activeSelf);
		game.Do("OnTaptoContinue", "wait 2");
		Assert.True(game["Scene4"].activeSelf && !game["Scene1"].activeSelf);
		// The fifth tap shows the final panel; later taps and waits print nothing and leave the
		// panel showing.
		game.Do("OnTaptoContinue");
		Assert.True(game["FinalPanel"].activeSelf);
		Assert.Equal("", game.Do("wait 1", "OnTaptoContinue", "wait 3").Trim());
		Assert.True(game["FinalPanel"].activeSelf);
	}

	[Fact]
	public void FinalPanel_ShowsGameOverAdAndItsButtonsPopToTheirPanels()
	{
		using Game game = new Game();
		game.Do("OnPlayButtonClicked", "GameNavigationController.PushPanel DressupPanel");
		// Commands that go from the dressup panel to the final panel; they are reused below to
		// return there before each button is tried.
		string[] toFinal = { "GameNavigationController.PushPanel BacktoSchoolPanel", "OnTaptoContinue", "OnTaptoContinue", "OnTaptoContinue", "OnTaptoContinue", "OnTaptoContinue", "" };
		// Reaching the end hides the banner and then shows an interstitial.
		Assert.Contains("[ads] banner hidden\n[ads] interstitial shown", game.Do(toFinal));
		Assert.Contains("[share] share sheet opened", game.Do("OnShareButtonClicked"));
		// Sharing shows the logos in place of the buttons for a moment; after 0.7 seconds, the
		// buttons are back.
		Assert.True(game["FinalPanel/Logos"].activeSelf && !game["FinalPanel/Buttons"].activeSelf);
		game.Do("wait 0.7");
		Assert.True(game["FinalPanel/Buttons"].activeSelf && !game["FinalPanel/Logos"].activeSelf);
		game.Do("OnFeedBackClicked");
		Assert.Equal("RateUsPanel", game.Top.name);
		// Each button is tried from the final panel: rate us and store are popped to come back,
		// while dressup, selection and home each need a new run to the end.
		game.Do("GameNavigationController.PopMenu", "OnStoreButtonclicked");
		Assert.Equal("Store", game.Top.name);
		game.Do("GameNavigationController.PopMenu", "OnNextDressupPanelButtonClicked");
		Assert.Equal("DressupPanel", game.Top.name);
		game.Do(toFinal);
		game.Do("OnBacktoSelectionClicked");
		Assert.Equal("ConversationPanel", game.Top.name);
		game.Do(toFinal);
		// Home pops everything down to the main menu over the consent popup.
		game.Do("OnHomeButtonClicked");
		Assert.Equal("panels: GDPRConsentPopup > MainMenu", Commands.Stack);
	}

	[Fact]
	public void MiniGameTeaser_HintUntilOpenedOnceAndPopupTweensInAndOut()
	{
		using (Game game = new Game())
		{
			// The hint gesture shows until the teaser has been opened once.
			MiniGamePopup mini = Game.Find<MiniGamePopup>();
			Assert.True(mini.gesture.activeSelf);
			game.Do("MiniGamePopup.OnMaximizeClicked", "wait 1");
			Assert.False(mini.gesture.activeSelf);
			Assert.True(mini.popupGesture.activeSelf);
			// When open, the popup sits at y = 0; when minimised, it sits one screen height down,
			// -720 at the default 720-pixel height, and the maximise button animates again.
			Assert.Equal(0, mini.popup.transform.localPosition.y);
			game.Do("MiniGamePopup.OnMinimizeClicked", "wait 1");
			Assert.Equal(-Screen.height, mini.popup.transform.localPosition.y);
			Assert.True(mini.maximizeBtn.GetComponent<UI2DSpriteAnimation>().enabled);
			game.Do("MiniGamePopup.OnPopupClicked");
			Assert.Equal("MiniGamePanel", game.Top.name);
			// Quitting here sets the Game's quit flag, so disposal does not quit twice; the
			// relaunch then checks that the hint stays hidden.
			game.Quit();
		}
		using (Game game = new Game(relaunch: true))
			Assert.False(Game.Find<MiniGamePopup>().gesture.activeSelf);
	}

	[Fact]
	public void CarMiniGame_TutorialLeftThenRightLanesCheeseAndSkip()
	{
		using Game game = new Game();
		game.Do("", "GameNavigationController.PushPanel MiniGamePanel", "");
		// The mini game is expected to turn the screen to portrait; the engine's quit puts it back
		// to landscape for later tests.
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		// The tutorial asks for a left tap, then a right tap, and only after both does the road
		// fill with hurdles and cheese.
		game.Do("OnPlayButtonClicked", "wait 1.5");
		Assert.True(game["TapLeftTutorial"].activeSelf);
		game.Do("OnTapLeft", "wait 1.5");
		Assert.True(game["TapRightTutorial"].activeSelf);
		game.Do("OnTapRight");
		Assert.True(game["Road/Hurdle0"].activeSelf && game["Road/Cheese3"].activeSelf);
		// Moving left is expected to set x to 80, and moving right to set it to -80.
		game.Do("CarController.OnMoveLeft");
		Assert.Equal(80, game["Road/Car"].transform.localPosition.x);
		game.Do("CarController.OnMoveRight");
		Assert.Equal(-80, game["Road/Car"].transform.localPosition.x);
		// Eating cheese 3 plays the mouse sound, sets both score labels to 2 and hides that
		// cheese.
		Assert.Contains("mouseEatSound", game.Do("CarController.OnTriggerEnter Cheese3"));
		Assert.Equal(("2", "2"), (game.Get<UILabel>("Score").text, game.Get<UILabel>("RetryPanel/FinalScore").text));
		Assert.False(game["Road/Cheese3"].activeSelf);
		// Skip leaves for the main menu.
		game.Do("OnSkipClicked");
		Assert.Equal("MainMenu", game.Top.name);
	}

	[Fact]
	public void Store_UnpaidPurchaseUnlocksNothingCategoriesUnlockByVideoAndRestoreFindsNothing()
	{
		using Game game = new Game();
		// Without payment, the purchase logs not paid, unlocks nothing and returns to the main
		// menu.
		string said = game.Do("OnStoreButtonClicked", "OnUnlockEverythingClicked");
		Assert.Contains("[billing] purchase " + InAppPurchases.UNLOCK_EVERYTHING + ": not paid", said);
		Assert.False(InAppPurchases.Instance.EverythingUnlocked);
		Assert.Equal("MainMenu", game.Top.name);
		// Category two unlocks by rewarded video and names Eggs Category in the congratulations
		// popup.
		said = game.Do("OnStoreButtonClicked", "OnCategoryTwoClicked");
		Assert.Contains("[ads] rewarded video watched", said);
		Assert.Equal("Eggs Category", game.Get<UILabel>("ItemName").text);
		Assert.Equal("EggsCategory", game.Get<UITexture>("ItemImage").mainTexture.name);
		// Reopened after the popup's 6 seconds, the store greys and disables only the second video
		// button, while buy stays enabled.
		game.Do("wait 6", "OnStoreButtonClicked", "");
		Assert.Equal("WatchVideoGreyed", game.Get<UITexture>("WatchVideo2").mainTexture.name);
		Assert.Equal(new[] { true, false, true }, new[] { 1, 2, 3 }.Select(n => game.Get<UIButton>("WatchVideo" + n).isEnabled));
		Assert.True(game.Get<UIButton>("BuyButton").isEnabled);
		// Restore finds nothing owned and keeps the store open; close then returns to the main
		// menu.
		Assert.Contains("nothing owned", game.Do("OnRestoreButtonClicked"));
		Assert.Equal("Store", game.Top.name);
		game.Do("OnCloseButtonClicked");
		Assert.Equal("MainMenu", game.Top.name);
	}

	[Fact]
	public void StoreCongratulations_PaidPurchaseUnlocksEverythingAndTheBuyButtonGreys()
	{
		using Game game = new Game();
		// The billing switch is static and outlives the Game, so the finally block turns it back
		// off even when an assertion fails.
		Billing.SetPaidForTest(true);
		try
		{
			// A paid purchase plays the success sound, unlocks everything and opens the store
			// congratulations popup.
			Assert.Contains("[sound] PlayOneShot iapSuccessSound", game.Do("OnStoreButtonClicked", "OnUnlockEverythingClicked"));
			Assert.True(InAppPurchases.Instance.EverythingUnlocked);
			Assert.Equal("StoreCongratzPopup", game.Top.name);
			game.Do("wait 5");
			Assert.True(game.Top.GetComponent<TweenAlpha>().enabled);
			// After the popup fades, the reopened store greys and disables the buy button.
			game.Do("wait 1", "OnStoreButtonClicked", "");
			Assert.False(game.Get<UIButton>("BuyButton").isEnabled);
			Assert.Equal("BuyGreyed", game.Get<UITexture>("BuyButton").mainTexture.name);
		}
		finally
		{
			Billing.SetPaidForTest(false);
		}
	}

	[Fact]
	public void RateUs_LowRatingMailsWithEscapedTextHighOpensStoreNotNowCloses()
	{
		using Game game = new Game();
		game.Do("OnFeedBackClicked", "btnStarClicked 2");
		// Two stars fill stars 1 and 2 and leave stars 3 to 5 empty.
		Assert.Equal(new[] { "FullStar", "FullStar", "EmptyStar", "EmptyStar", "EmptyStar" }, Enumerable.Range(1, 5).Select(n => game.Get<UITexture>("Stars/" + n).mainTexture.name));
		// A low rating logs the email event and opens a mail link whose text is escaped: %20 for a
		// space, %27 for the apostrophe and %0A for the line break.
		string said = game.Do("btnRate");
		Assert.Contains("[analytics] event Feedback / Rate / Email / 0", said);
		Assert.Contains("[url] mailto:info@feedback.example?subject=Deficiencies%20in%20Jim%27s%20School%20Day&body=Hello!%20Following%20is", said);
		Assert.Contains("Jim%27s%20School%20Day%0ASent%20from%20Android", said);
		Assert.Equal("MainMenu", game.Top.name);
		// Four stars log the store event and open the store link, while not now logs its own
		// event; both end at the main menu.
		said = game.Do("OnFeedBackClicked", "btnStarClicked 4", "btnRate");
		Assert.Contains("[analytics] event Feedback / Rate / Store / 0\n[url] market://details?id=com.example.jimsschoolday", said);
		Assert.Contains("[analytics] event Feedback / Not Now / Button Clicked / 0", game.Do("OnFeedBackClicked", "btnNotNow"));
		Assert.Equal("MainMenu", game.Top.name);
	}

	[Fact]
	public void DailyBonus_TicksExactlyTheUnlockedBonusOutfits()
	{
		using Game game = new Game();
		// Caps 4 and pants 3 are unlocked by hand before the popup opens, so exactly their two
		// ticks should show.
		GameManager.Instance.CapsDictionary["4"].isLocked = false;
		GameManager.Instance.PantsDictionary["3"].isLocked = false;
		game.Do("OnDailyBonusClicked", "");
		string[] ticks = { "Caps4", "Pants4", "Shirt4", "Shoes4", "Caps3", "Pants3" };
		Assert.Equal(new[] { true, false, false, false, false, true }, ticks.Select(tick => game[tick + "Tick"].activeSelf));
		game.Do("OnCloseButtonClicked");
		Assert.Equal("MainMenu", game.Top.name);
	}

	[Fact]
	public void PrivacyPolicy_OkCloses()
	{
		using Game game = new Game();
		// OK closes the policy and leaves only the consent popup and the main menu.
		game.Do("OnPrivacyPolicyButtonClicked", "OnOkButtonClicked");
		Assert.Equal("panels: GDPRConsentPopup > MainMenu", Commands.Stack);
	}

	[Fact]
	public void Sound_EveryPlaySoundPlaysItsClipCreamStopsTheLoopAndMuteTakesBothSources()
	{
		using Game game = new Game();
		// Every public SoundManager method named Play...Sound, except the mute ones, must print a
		// Play line first.
		foreach (MethodInfo play in typeof(SoundManager).GetMethods().Where(m => m.Name.StartsWith("Play") && m.Name.EndsWith("Sound") && !m.Name.Contains("Mute")))
			Assert.StartsWith("[sound] Play", game.Do("SoundManager." + play.Name));
		SoundManager sound = SoundManager.Instance;
		// Shower, then soap, then cream: starting cream stops the soap loop, and the loop source
		// ends up holding the cream clip.
		string said = game.Do("SoundManager.PlayShowerSound", "SoundManager.PlaySoapSound", "SoundManager.PlayCreamApplySound");
		Assert.EndsWith("[sound] Play soapSound\n[sound] Stop soapSound\n[sound] Play creamApplySound", said.Trim());
		Assert.Equal("creamApplySound", sound.inGameLoopAudioSource.clip.name);
		// Two mute lines mean two sources changed, because the stub AudioSource logs only when
		// mute changes; both the manager's own source and the loop source end up muted.
		Assert.Equal("[sound] mute on\n[sound] mute on", game.Do("SoundManager.PlayMuteSound").Trim());
		Assert.True(sound.GetComponent<AudioSource>().mute);
		Assert.True(sound.inGameLoopAudioSource.mute);
		Assert.Equal("[sound] mute off\n[sound] mute off", game.Do("SoundManager.PlayUnMuteSound").Trim());
	}

	[Fact]
	public void Pause_StopsTimersAndScrollingUntilUnpaused()
	{
		using Game game = new Game();
		// While the game is paused, 3 seconds pass with no tutorial and no road movement; after
		// unpausing, 1.5 seconds bring both.
		game.Do("GameNavigationController.PushPanel MiniGamePanel", "OnPlayButtonClicked", "GameManager.PauseGame");
		float y = game["Road/0"].transform.localPosition.y;
		game.Do("wait 3");
		Assert.False(game["TapLeftTutorial"].activeSelf);
		Assert.Equal(y, game["Road/0"].transform.localPosition.y);
		game.Do("GameManager.UnPauseGame", "wait 1.5");
		Assert.True(game["TapLeftTutorial"].activeSelf);
		Assert.True(game["Road/0"].transform.localPosition.y > y);
	}

	[Fact]
	public void Reminder_QuittingSchedulesOneOfTheThreeMessagesEightHoursAhead()
	{
		using Game game = new Game();
		// The quit output must hold a notification 8 hours ahead with one of the three messages;
		// the regex escapes the brackets.
		Assert.Matches("\\[notification\\] in 08:00:00: Jim's School Day: (Play Jim's School Day to show your creativity|New categories waiting just for you, Jim's School Day now!|Select from range of colors. Jim's School Day now!)\n", game.Quit());
	}

	[Fact]
	public void Catalogue_FourCataloguesWithItemsTwoToFourLockedAndUnlocksKept()
	{
		using (Game game = new Game())
		{
			GameManager manager = GameManager.Instance;
			foreach (var catalogue in new[] { manager.ShirtsDictionary, manager.PantsDictionary, manager.ShoesDictionary, manager.CapsDictionary })
			{
				// Each catalogue has items 0 to 5, with items 2, 3 and 4 locked.
				Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, catalogue.Keys);
				Assert.Equal(new[] { false, false, true, true, true, false }, catalogue.Values.Select(item => item.isLocked));
			}
			// Locking an item again after unlocking it is expected to have no effect, and a new
			// item with an unknown id starts locked.
			manager.PantsDictionary["2"].isLocked = false;
			manager.PantsDictionary["2"].isLocked = true;
			Assert.False(manager.PantsDictionary["2"].isLocked);
			Assert.True(new BaseItem { id = "9", itemName = "Hat" }.isLocked);
			// After the quit saves the prefs, the relaunch must still find pants 2 unlocked.
			game.Quit();
		}
		using (new Game(relaunch: true))
			Assert.False(GameManager.Instance.PantsDictionary["2"].isLocked);
	}

	[Fact]
	public void ViewportCamera_FollowsItsAnchorsAndIsOffWhileTheTopLeftAnchorIsHidden()
	{
		using Game game = new Game();
		Camera camera = Game.Find<UIViewport>().GetComponent<Camera>();
		// The viewport camera is off while the popup's top-left anchor is hidden.
		Assert.False(camera.enabled);
		// At 1000 by 500 with orthographicSize 250, one world unit is 1 pixel (500 / (2 × 250)),
		// so the anchors at (-400, 150) and (100, -150), taken as world positions seen from a
		// camera at the origin, fall at pixels (100, 400) and (600, 100); that spans 0.1 to 0.6 of
		// the width and 0.2 to 0.8 of the height, which is the expected rect.
		Screen.SetResolution(1000, 500, false);
		Camera.main.orthographicSize = 250;
		game.Do("MiniGamePopup.OnMaximizeClicked", "wait 1");
		Game.Find<UIViewport>().topLeft.localPosition = new Vector3(-400, 150);
		Game.Find<UIViewport>().bottomRight.localPosition = new Vector3(100, -150);
		game.Do("");
		Assert.True(camera.enabled);
		Assert.Equal(new Rect(0.1f, 0.2f, 0.5f, 0.6f), camera.rect);
		Assert.Equal(0.6f, camera.orthographicSize, 5);
		// Screen's size is static and quitting does not reset it, so the default 1280 by 720 is
		// restored here.
		Screen.SetResolution(1280, 720, false);
	}
}
