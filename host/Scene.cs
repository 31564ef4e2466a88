/*
 * Builds the starting scene in code. The always-present manager objects are created inactive,
 * wired together, then activated together. Each panel is built as an inactive prefab registered
 * with Resources under `Panels/<state>`, and finally the consent popup is pushed. Objects stay
 * inactive until their fields are filled, since Unity runs a component's Awake and OnEnable when
 * its object becomes active.
 */
using System.Reflection;
using UnityEngine;
using State = GameNavigationController.GameState;

/// <summary>
/// The first scene: the objects it holds, one prefab a panel state registered for
/// Resources.Load("Panels/<state>"), then the consent popup pushed.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		// The order fixes the indexes used below: 2 is the navigation controller, 3 purchases, 4
		// the shine particles, 5 sharing and 6 the camera.
		GameObject[] bootstrap = { GameManagerObject(), SoundManagerObject(), Obj("GameNavigationController", null, false),
			Obj("InAppPurchases", null, false), Obj("EmitShineParticles", null, false), Obj("NativeShareTest", null, false),
			Obj("Main Camera", null, false), MiniGamePopupObject() };
		bootstrap[2].AddComponent<GameNavigationController>();
		bootstrap[3].AddComponent<InAppPurchases>();
		bootstrap[4].AddComponent<EmitShineParticles>();
		bootstrap[4].AddComponent<ParticleSystem>();
		bootstrap[5].AddComponent<NativeShareTest>();
		// The MainCamera tag is what Camera.main looks for; an orthographic size of half the
		// screen height maps one world unit to one pixel, so a 768-pixel screen gives 384.
		bootstrap[6].tag = "MainCamera";
		bootstrap[6].AddComponent<Camera>().orthographicSize = Screen.height / 2f;
		foreach (GameObject go in bootstrap)
			go.SetActive(true);

		// Building a panel only registers its prefab; nothing is shown until the push at the end.
		GDPRConsentPopup();
		GameObject withdrawal = Panel(State.GDPRConsentWithdrawal);
		withdrawal.AddComponent<GDPRConsentWithdrawal>().tick = Obj("Tick", withdrawal, false);
		MainMenu();
		ConversationPanel();
		ShowerPanel();
		ItemsCollectionPanel();
		DressupPanel();
		BacktoSchoolPanel();
		WatchVideoPopUp();
		CongratzPopup();
		// Idle returns the tween, so its gameObject leads back to the panel root, where the popup
		// script is added.
		Idle<TweenAlpha>(Panel(State.StoreCongratzPopup)).gameObject.AddComponent<StoreCongratzPopup>();
		Store();
		RateUsPanel();
		DailyBonusPopup();
		Panel(State.PrivacyPolicyPanel).AddComponent<PrivacyPolicyPanel>();
		MiniGamePanel();
		// PushPanel instantiates and activates a copy of the registered prefab; the prefab itself
		// stays inactive.
		GameNavigationController.Instance.PushPanel(State.GDPRConsentPopup);
	}

	/// <summary>
	/// `active` sets only the object's own flag; a child built active under an inactive panel goes
	/// live only once its parent does.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}

	static GameObject Panel(State state)
	{
		// The prefab takes the state's name, e.g. `Store`, and is registered as `Panels/Store`,
		// the path PushPanel loads.
		GameObject prefab = Obj(state.ToString(), null, false);
		Resources.Register("Panels/" + state, prefab);
		return prefab;
	}

	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Tweens are added disabled because an enabled tweener advances every frame; scripts start
	/// them with PlayForward or PlayReverse.
	/// </summary>
	static T Idle<T>(GameObject go) where T : UITweener, new()
	{
		T tween = go.AddComponent<T>();
		tween.enabled = false;
		return tween;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static UITexture Picture(string name, GameObject parent, Texture texture, bool active = true)
	{
		UITexture picture = Add<UITexture>(name, parent, active);
		picture.mainTexture = texture;
		// Sizes the widget to its texture, so a 200x200 Tex gives a 200x200 picture, while a null
		// texture leaves the size as it was.
		picture.MakePixelPerfect();
		return picture;
	}

	static Texture Tex(string name)
	{
		// Every texture built here is 200x200 and carries the given name, which `show` prints as
		// `[name 200x200]` once a picture is pixel-perfect.
		return new Texture(name, 200, 200);
	}

	static GameObject GameManagerObject()
	{
		GameObject go = Obj("GameManager", null, false);
		go.tag = "GameManager";
		GameManager manager = go.AddComponent<GameManager>();
		manager._analytics = Obj("Analytics", go);
		// Analytics and ads start disabled, and GoogleAnalytics and AdvertisementManager do
		// nothing while disabled, so no screen is logged and no ad shown until something enables
		// them.
		manager._analytics.AddComponent<GoogleAnalyticsV4>().enabled = false;
		manager._analytics.AddComponent<GoogleAnalytics>().enabled = false;
		manager._adsManager = Obj("Ads", go);
		manager._adsManager.AddComponent<AdvertisementManager>().enabled = false;
		return go;
	}

	static GameObject SoundManagerObject()
	{
		GameObject go = Obj("SoundManager", null, false);
		SoundManager sound = go.AddComponent<SoundManager>();
		sound.isMultipleSounds = true;
		sound.inGameLoopAudioSource = Add<AudioSource>("LoopSource", go);
		// Every public AudioClip field gets a clip named after the field, so a new clip field
		// needs no change here.
		foreach (FieldInfo clip in typeof(SoundManager).GetFields())
			if (clip.FieldType == typeof(AudioClip))
				clip.SetValue(sound, new AudioClip(clip.Name));
		return go;
	}

	static GameObject MiniGamePopupObject()
	{
		GameObject go = Obj("MiniGamePopup", null, false);
		MiniGamePopup mini = go.AddComponent<MiniGamePopup>();
		mini.popup = Idle<TweenPosition>(Obj("Popup", go, false));
		// The popup starts a full screen height below its place; played forward, its tween moves
		// it up to `to`, which stays at the origin.
		mini.popup.from = new Vector3(0, -Screen.height);
		mini.maximizeBtn = Obj("MaximizeButton", go);
		Idle<TweenScale>(mini.maximizeBtn);
		mini.maximizeBtn.AddComponent<UI2DSpriteAnimation>();
		mini.gesture = Obj("Gesture", go, false);
		mini.popupGesture = Obj("PopupGesture", mini.popup.gameObject, false);
		Idle<TweenScale>(mini.popupGesture);
		// The mini-game preview camera shows through the popup's window while the popup is open.
		UIViewport viewport = Add<UIViewport>("MiniGameCamera", go);
		// The corners sit at (-160, 120) and (160, -120), a 320x240 window that moves with the
		// popup because both are its children.
		viewport.topLeft = Obj("TopLeft", mini.popup.gameObject).transform;
		viewport.topLeft.localPosition = new Vector3(-160, 120);
		viewport.bottomRight = Obj("BottomRight", mini.popup.gameObject).transform;
		viewport.bottomRight.localPosition = new Vector3(160, -120);
		return go;
	}

	static void GDPRConsentPopup()
	{
		GameObject root = Panel(State.GDPRConsentPopup);
		GDPRConsent consent = root.AddComponent<GDPRConsent>();
		consent.panelContainer = Obj("PanelContainer", root);
		// Scales from zero to the default `to` of one, so playing it forward grows the dialog from
		// nothing.
		Idle<TweenScale>(consent.panelContainer).from = new Vector3(0, 0, 0);
		// This tween is left enabled; with from and to both at one it holds the scale at one and
		// stops after its duration.
		Obj("AgreeButton", consent.panelContainer).AddComponent<TweenScale>();
		consent.tick = Obj("Tick", consent.panelContainer, false);
	}

	static void MainMenu()
	{
		GameObject root = Panel(State.MainMenu);
		MainMenuPanel menu = root.AddComponent<MainMenuPanel>();
		// Only the sound-on icon starts active.
		menu.soundOn = Obj("SoundOn", root);
		menu.soundOff = Obj("SoundOff", root, false);
	}

	static void ConversationPanel()
	{
		GameObject root = Panel(State.ConversationPanel);
		Conversation1Panel story = root.AddComponent<Conversation1Panel>();
		// Index 0 is the lying pose, shown at start, and index 1 the standing pose.
		story.jim = new[] { Obj("JimLying", root), Obj("JimStanding", root, false) };
		story.mommy = Obj("Mommy", root, false);
		story.momExpressions = Obj("MomExpressions", story.mommy, false);
		story.momDialog = Obj("MomDialog", root, false);
		Idle<TweenScale>(story.momDialog);
		story.momText = Label("MomText", story.momDialog);
		story.momTypeWriterLabel = Label("MomTypeWriter", story.momDialog);
		story.momTypeWriterLabel.gameObject.AddComponent<TypewriterEffect>();
		story.dadDialog = Obj("JimDialog", root, false);
		Idle<TweenScale>(story.dadDialog);
		story.dadText = Label("JimText", story.dadDialog);
		story.dadText.gameObject.AddComponent<TypewriterEffect>();
		story.typeWriterLabel = Label("JimTypeWriter", story.dadDialog);
		story.typeWriterLabel.gameObject.AddComponent<TypewriterEffect>();
		story.option1 = Obj("Option1", root, false);
		story.option2 = Obj("Option2", root, false);
		story.taptoContinue = Obj("TapToContinue", root, false);
		story.tapGesture = Obj("TapGesture", root, false);
		Idle<TweenScale>(story.tapGesture);
		story.skipBtn = Obj("SkipButton", root, false);
	}

	static void ShowerPanel()
	{
		GameObject root = Panel(State.ShowerPanel);
		ShowerPanel shower = root.AddComponent<ShowerPanel>();
		shower.progressBar = Obj("ProgressBar", root, false);
		shower.bottomGrid = Idle<TweenPosition>(Obj("BottomGrid", root));
		// Shower appears twice in the step order, so the second copy is named Shower2 to keep
		// names distinct for Find.
		string[] steps = { "ToothBrush", "Shower", "BodyWash", "Sponge", "Shampoo", "Shower2", "Towel" };
		shower.gridItems = new GameObject[steps.Length];
		for (int i = 0; i < steps.Length; i++)
		{
			UITexture item = Picture(steps[i], shower.bottomGrid.gameObject, Tex(steps[i]));
			// Each step starts greyed at half brightness, with its collider off and its tween
			// idle.
			item.color = new Color(0.5f, 0.5f, 0.5f);
			item.gameObject.AddComponent<BoxCollider>().enabled = false;
			Idle<TweenScale>(item.gameObject);
			shower.gridItems[i] = item.gameObject;
		}
		// There are six tools for the seven steps, with no second shower tool.
		string[] tools = { "ToothBrushTool", "ShowerTool", "BodyWashTool", "SpongeTool", "ShampooTool", "TowelTool" };
		shower.cleaningItems = System.Array.ConvertAll(tools, tool => Obj(tool, root, false));
		shower.nextBtn = Obj("NextButton", root, false);
	}

	static void ItemsCollectionPanel()
	{
		GameObject root = Panel(State.ItemsCollectionPanel);
		ItemsCollectionPanel bag = root.AddComponent<ItemsCollectionPanel>();
		bag.itemsGesture = Obj("ItemsGesture", root, false);
		string[] items = { "Book", "Pencil", "LunchBox", "Bottle" };
		// Bag items start visible but with their colliders off and their tweens idle.
		bag.bagItems = System.Array.ConvertAll(items, name => Obj(name, root));
		foreach (GameObject item in bag.bagItems)
		{
			item.AddComponent<BoxCollider>().enabled = false;
			Idle<TweenScale>(item);
		}
		bag.thinkingBubble = Obj("ThinkingBubble", root);
		Idle<TweenScale>(bag.thinkingBubble);
		bag.tapGesture = Obj("TapGesture", root);
	}

	static void DressupPanel()
	{
		GameObject root = Panel(State.DressupPanel);
		DressupPanel dressup = root.AddComponent<DressupPanel>();
		dressup.thinkingBubble = Obj("ThinkingBubble", root);
		Idle<TweenScale>(dressup.thinkingBubble);
		dressup.tapGesture = Obj("TapGesture", root);
		GameObject jim = Obj("Jim", root);
		string[] features = { "Shirt", "Pants", "Shoes", "Cap" };
		// The feature pictures start without a texture and keep the default size; their order,
		// Shirt, Pants, Shoes, Cap, matches the grids below.
		dressup.features = System.Array.ConvertAll(features, name => Picture("Jim" + name, jim, null));
		dressup.grid = Obj("Grid", root, false);
		dressup.sideGrid = Obj("SideGrid", root, false);
		// categories names the buttons and textures, folders the item grids and resource paths;
		// they differ only at index 0, giving button `Shirt` but grid `ShirtsGrid`.
		string[] categories = { "Shirt", "Pants", "Shoes", "Caps" };
		string[] folders = { "Shirts", "Pants", "Shoes", "Caps" };
		// Pressed textures take a Pressed suffix, e.g. ShirtPressed, while unpressed ones take the
		// bare category name.
		dressup.pressedTex = System.Array.ConvertAll(categories, name => Tex(name + "Pressed"));
		dressup.unPressedTex = System.Array.ConvertAll(categories, Tex);
		dressup.gridBtns = new UITexture[4];
		dressup.dressupItemsGrid = new GameObject[4];
		GameObject[][] itemsInGrid = new GameObject[4][];
		for (int i = 0; i < 4; i++)
		{
			dressup.gridBtns[i] = Picture(categories[i], dressup.grid, dressup.unPressedTex[i]);
			dressup.dressupItemsGrid[i] = Obj(folders[i] + "Grid", dressup.sideGrid, false);
			itemsInGrid[i] = new GameObject[6];
			for (int n = 0; n < 6; n++)
			{
				// Item n of grid i loads `Dressup/<folder>/<n>`, e.g. `Dressup/Shirts/0`, and is
				// named just by its number.
				itemsInGrid[i][n] = Picture(n.ToString(), dressup.dressupItemsGrid[i], Resources.Load<Texture>("Dressup/" + folders[i] + "/" + n)).gameObject;
				// Every item starts with an active child named Lock.
				Obj("Lock", itemsInGrid[i][n]);
			}
		}
		// The grids are handed out by index in category order: 0 shirts, 1 pants, 2 shoes, 3 caps.
		dressup.shirtsInGrid = itemsInGrid[0];
		dressup.pantsInGrid = itemsInGrid[1];
		dressup.shoesInGrid = itemsInGrid[2];
		dressup.capsInGrid = itemsInGrid[3];
		dressup.nextBtn = Obj("NextButton", root, false);
	}

	static void BacktoSchoolPanel()
	{
		GameObject root = Panel(State.BacktoSchoolPanel);
		BacktoSchoolPanel walk = root.AddComponent<BacktoSchoolPanel>();
		walk.scene1 = Obj("Scene1", root);
		// George and Sid start hidden with idle position tweens, while Jim starts visible.
		walk.george = Picture("George", walk.scene1, Tex("George"), false).gameObject;
		Idle<TweenPosition>(walk.george);
		walk.sid = Picture("Sid", walk.scene1, Tex("Sid"), false).gameObject;
		Idle<TweenPosition>(walk.sid);
		walk.jim = Picture("Jim", walk.scene1, Tex("Jim")).gameObject;
		walk.jimExpressions = new[] { Obj("JimEyes", walk.jim), Obj("JimMouth", walk.jim) };
		walk.georgeDialogBox = Obj("GeorgeDialog", walk.scene1, false);
		Idle<TweenScale>(walk.georgeDialogBox);
		walk.georgeTypeWriterLabel = Label("GeorgeTypeWriter", walk.georgeDialogBox);
		// Built active, then switched off, so showing the dialog box alone leaves this label
		// hidden.
		walk.georgeTypeWriterLabel.gameObject.SetActive(false);
		walk.jimDialogBox = Obj("JimDialog", walk.scene1, false);
		Idle<TweenScale>(walk.jimDialogBox);
		walk.jimText = Label("JimText", walk.jimDialogBox);
		walk.typeWriterLabel = Label("JimTypeWriter", walk.jimDialogBox);
		walk.typeWriterLabel.gameObject.AddComponent<TypewriterEffect>();
		walk.option1 = Obj("Option1", walk.scene1, false);
		walk.option2 = Obj("Option2", walk.scene1, false);
		walk.scene2 = Obj("Scene2", root);
		walk.jimfalling = Obj("JimFalling", walk.scene2, false);
		// JimFalling starts at (-200, -150) relative to Scene2.
		walk.jimfalling.transform.localPosition = new Vector3(-200, -150);
		walk.bagOnFloor = Obj("BagOnFloor", walk.scene2, false);
		walk.scene3 = Obj("Scene3", root);
		walk.cat = Obj("Cat", walk.scene3, false);
		walk.meow = Obj("Meow", walk.scene3, false);
		// Scenes 1 to 3 start active and Scene4 inactive, all inside the inactive panel prefab.
		walk.scene4 = Obj("Scene4", root, false);
		// Each pair holds two looks by index, e.g. Jim fallen at 0 and standing up at 1.
		walk.jimTex = new[] { Tex("JimFallen"), Tex("JimStandingUp") };
		walk.georgeTex = new[] { Tex("GeorgeLaughing"), Tex("GeorgeScared") };
		walk.sidTex = new[] { Tex("SidLaughing"), Tex("SidScared") };
		walk.taptoContinue = Obj("TapToContinue", root, false);
		walk.tapGesture = Obj("TapGesture", root, false);
		Idle<TweenScale>(walk.tapGesture);
		walk.finalPanel = Obj("FinalPanel", root, false);
		// FinalPanel is a script on a child of this panel, not a registered panel, so it is never
		// pushed.
		FinalPanel final = walk.finalPanel.AddComponent<FinalPanel>();
		final.buttons = Obj("Buttons", walk.finalPanel);
		final.logos = Obj("Logos", walk.finalPanel, false);
	}

	static void WatchVideoPopUp()
	{
		GameObject root = Panel(State.WatchVideoPopUp);
		WatchVideoPopup popup = root.AddComponent<WatchVideoPopup>();
		popup.itemName = Label("ItemName", root);
		// ItemImage starts with no texture; WatchVideoPopup fills it and the name label in Start
		// from InAppPurchases.
		popup.itemImage = Picture("ItemImage", root, null);
	}

	static void CongratzPopup()
	{
		GameObject root = Panel(State.CongratzPopup);
		CongratzPopup popup = root.AddComponent<CongratzPopup>();
		popup.imageName = Label("ItemName", root);
		popup.imageHolder = Picture("ItemImage", root, null);
		Idle<TweenAlpha>(root);
	}

	static void Store()
	{
		GameObject root = Panel(State.Store);
		StorePanel store = root.AddComponent<StorePanel>();
		// Three categories and three video buttons matched by index, named WatchVideo1 to
		// WatchVideo3.
		store.itemsTextures = new[] { Tex("VeggiesCategory"), Tex("EggsCategory"), Tex("BaconsCategory") };
		store.watchVideoButtons = new UITexture[3];
		for (int i = 0; i < 3; i++)
		{
			store.watchVideoButtons[i] = Picture("WatchVideo" + (i + 1), root, Tex("WatchVideo"));
			store.watchVideoButtons[i].gameObject.AddComponent<UIButton>();
		}
		// buyButton holds the UIButton added beside the picture, not the picture itself.
		store.buyButton = Picture("BuyButton", root, Tex("Buy")).gameObject.AddComponent<UIButton>();
		store.watchButtonGreyed = Tex("WatchVideoGreyed");
		store.buyButtonGreyed = Tex("BuyGreyed");
	}

	static void RateUsPanel()
	{
		GameObject root = Panel(State.RateUsPanel);
		RateScript rate = root.AddComponent<RateScript>();
		rate.emptyStar = Tex("EmptyStar");
		rate.fullStar = Tex("FullStar");
		rate.starsRoot = Obj("Stars", root);
		// Five stars named 1 to 5 in order, all starting empty.
		for (int i = 1; i <= 5; i++)
			Picture(i.ToString(), rate.starsRoot, rate.emptyStar);
	}

	static void DailyBonusPopup()
	{
		GameObject root = Panel(State.DailyBonusPopup);
		string[] ticks = { "Caps4", "Pants4", "Shirt4", "Shoes4", "Caps3", "Pants3" };
		// DailyBonusPopup gets the ticks as one array in this order, starting with Caps4Tick, all
		// inactive.
		root.AddComponent<DailyBonusPopup>().tick = System.Array.ConvertAll(ticks, name => Obj(name + "Tick", root, false));
	}

	static void MiniGamePanel()
	{
		GameObject root = Panel(State.MiniGamePanel);
		CarPanel panel = root.AddComponent<CarPanel>();
		GameObject road = Obj("Road", root);
		panel.movingBg = new[] { Obj("0", road), Obj("1", road) };
		// The second layer sits 1024 below the first, so together the two span 2048 units.
		panel.movingBg[1].transform.localPosition = new Vector3(0, -1024);
		foreach (GameObject layer in panel.movingBg)
		{
			background_movement movement = layer.AddComponent<background_movement>();
			movement.enabled = false;
			// Both scrollers share one array, the same one the car controller gets, and start
			// disabled so the road stays still until something enables them.
			movement.movingBg = panel.movingBg;
			movement.speed = new Vector2(0, 0.6f);
			movement.direction = new Vector2(0, 1);
		}
		panel.cheese = new GameObject[10];
		for (int i = 0; i < 10; i++)
			panel.cheese[i] = Tagged("Cheese" + i, road, "Stones");
		panel.roadObjects = new[] { Tagged("Hurdle0", road, "Hurdle"), Tagged("Hurdle1", road, "Hurdle"), Tagged("Hurdle2", road, "Hurdle") };
		panel.roadColliders = new[] { Tagged("LeftEdge", road, "Untagged"), Tagged("RightEdge", road, "Untagged") };
		panel.blackPanel = Obj("BlackPanel", root);
		panel.tutorial = new[] { Obj("TapLeftTutorial", root, false), Obj("TapRightTutorial", root, false) };
		panel.retryPanel = Obj("RetryPanel", root, false);
		panel.skipBtn = Obj("SkipButton", root, false);
		panel.clock = Obj("Clock", root);
		// The clock starts showing 1 and 00.
		panel.mins = Label("Mins", panel.clock, "1");
		panel.secs = Label("Secs", panel.clock, "00");
		GameObject car = Obj("Car", road);
		// The controller shares the panel's layers, tutorial, retry panel and clock, so both
		// scripts act on the same objects.
		panel._controller = car.AddComponent<CarController>();
		panel._controller.thisParent = car;
		panel._controller.movingBg = panel.movingBg;
		panel._controller.tutorial = panel.tutorial;
		panel._controller.blast = Obj("Blast", car, false);
		panel._controller.retryPanel = panel.retryPanel;
		panel._controller.time = panel.clock;
		panel._controller.score = Label("Score", root, "0");
		// Both scores start at 0, and FinalScore sits inside the retry panel.
		panel._controller.finalScore = Label("FinalScore", panel.retryPanel, "0");
	}

	static GameObject Tagged(string name, GameObject parent, string tag)
	{
		// Built inactive with a BoxCollider and the given tag, so each stays hidden until switched
		// on.
		GameObject go = Obj(name, parent, false);
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		return go;
	}
}
