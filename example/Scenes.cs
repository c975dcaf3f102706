// The host's part of each scene: the GameObjects a Unity scene file would hold, built in code, with blank
// placeholder art and the Inspector values the scripts need.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> {
		{ "Setup", () => Camera("Setup").AddComponent<SetupScript>().menuSkin = Skin("menuSkin", 3) },
		{ "TournamentsMenu", BuildTournamentsMenu },
		{ "Options", BuildOptions },
		{ "Share", () => Camera("Share").AddComponent<ShareMenuScript>() },
		{ "Review", BuildReview },
		{ "Splash", () => Camera("Splash").AddComponent<SplashScreenLoad>().splashScreen = Art("splash", 1024, 768) },
		{ "Testing", BuildTesting },
		{ "Hex", BuildHex },
		{ "Template5x3", () => BuildTemplate<SlotTemplate5x3Game>("Template5x3") },
		{ "Template5x4", () => BuildTemplate<SlotTemplate5x4>("Template5x4") },
		{ GameData.gameSceneName, BuildGame },
		{ "Converted", BuildConverted },
	};

	public static ICollection<string> Names { get { return builders.Keys; } }

	// starts the engine on a scene; every later level load comes back here
	public static void Start(string scene)
	{
		// the phone's locale: the game shows money as US dollars
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
		PlayerLoop.Reset();
		PlayerLoop.SceneBuilder = Build;
		PlayerLoop.LoadScene(scene);
		PlayerLoop.Frame();
	}

	static Action Build(string scene)
	{
		Action builder;
		if (!builders.TryGetValue(scene, out builder))
			return null;
		return () => {
			SlotEventPrinter.Attach();
			builder();
		};
	}

	static GameObject Camera(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Camera>();
		return go;
	}

	public static Texture2D Art(string name, int width, int height)
	{
		return new Texture2D(width, height) { name = name };
	}

	public static AudioClip Sound(string name)
	{
		return new AudioClip { name = name };
	}

	// a skin whose custom styles are named skin[0], skin[1], ... so the screen dump tells them apart
	public static GUISkin Skin(string name, int styles)
	{
		GUISkin skin = new GUISkin { name = name };
		GUIStyle[] custom = new GUIStyle[styles];
		for (int i = 0; i < styles; i++)
			custom[i] = new GUIStyle { name = name + "[" + i + "]" };
		skin.customStyles = custom;
		return skin;
	}

	static void BuildTournamentsMenu()
	{
		TournamentsMenuScript menu = Camera("TournamentsMenu").AddComponent<TournamentsMenuScript>();
		menu.customSkin = Skin("tournamentSkin", 6);
		menu.inProgressPopupSkin = Skin("inProgressPopupSkin", 2);
		menu.endedPopupSkin = Skin("endedPopupSkin", 1);
		menu.bgImage = Art("tournamentsBackground", 1024, 768);
		menu.endedPopup = Art("endedPopup", 864, 536);
		menu.inProgressPopup = Art("inProgressPopup", 864, 536);
		menu.gray = Art("gray", 16, 16);
		menu.loadingSplash = Art("loadingSplash", 652, 296);
		menu.buttonClick = Sound("buttonClick");
	}

	static void BuildOptions()
	{
		OptionsMenuScript menu = Camera("Options").AddComponent<OptionsMenuScript>();
		menu.menuSkin = Skin("menuSkin", 3);
		menu.optionsSkin = Skin("optionsSkin", 3);
		menu.background = Art("optionsBackground", 1024, 768);
		menu.buttonClick = Sound("buttonClick");
		menu.purchaseSkin = Skin("purchaseSkin", 11);
	}

	// every public Texture2D field of the slot game (its own, its family's, the engine's) gets a placeholder named after it
	public static void SlotArt(FiveReelSlotGame game)
	{
		foreach (FieldInfo field in game.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(Texture2D) && field.GetValue(game) == null)
				field.SetValue(game, Art(field.Name, 1024, 1024));
		}
	}

	// the testing controller with Spirit Wolf: cheats on, money when the game asks for it
	static void BuildTesting()
	{
		GameObject go = Camera("Testing");
		go.AddComponent<TestingGameController>();
		SlotArt(go.AddComponent<SpiritWolfSlotGame>());
	}

	// the hex slot family's example game (ExampleHexGame) with the testing controller: money when the game asks for it
	static void BuildHex()
	{
		GameObject go = Camera("Hex");
		go.AddComponent<TestingGameController>();
		SlotArt(go.AddComponent<ExampleHexGame>());
	}

	// a slot template with the testing controller (money when the game asks for it, on the payback setting the
	// template writes strips for), and the sound objects the template finds by name
	static void BuildTemplate<T>(string name) where T : FiveReelSlotGame, new()
	{
		GameObject go = Camera(name);
		go.AddComponent<TestingGameController>();
		SlotArt(go.AddComponent<T>());
		foreach (string sound in new[] { "SoundObjectNameHere", "BonusRoundMusic" })
			new GameObject(sound).AddComponent<AudioSource>().clip = Sound(sound);
	}

	// the converted slot family's example game with the testing controller: cheats on, money when the game asks for it
	static void BuildConverted()
	{
		GameObject go = Camera("Converted");
		go.AddComponent<TestingGameController>();
		SlotArt(go.AddComponent<ExampleConvertedGame>());
	}

	// the game scene: the mobile controller with Spirit Wolf, and the celebration sounds it finds by name
	static void BuildGame()
	{
		GameObject go = Camera(GameData.gameSceneName);
		MobileGameController controller = go.AddComponent<MobileGameController>();
		controller.submitScoreSkin = Skin("submitScoreSkin", 3);
		controller.purchaseSkin = Skin("purchaseSkin", 11);
		controller.background = Art("purchaseBackground", 1024, 768);
		controller.buttonClick = Sound("buttonClick");
		SlotArt(go.AddComponent<SpiritWolfSlotGame>());
		foreach (string name in new[] { "CelebrationCoins", "CelebrationConfettiLarge", "CelebrationConfettiMed", "CelebrationConfettiSmall" })
			new GameObject(name).AddComponent<AudioSource>().clip = Sound(name);
	}

	static void BuildReview()
	{
		ReviewScript review = Camera("Review").AddComponent<ReviewScript>();
		review.reviewSkin = Skin("reviewSkin", 2);
		review.background = Art("reviewBackground", 1024, 768);
		review.buttonClick = Sound("buttonClick");
	}
}

// Prints each slot event broadcast, with its fields, so the player's view of wins and credits shows as text.
// It stays off the vetoable CASH_OUT and SHOW_INSERT_MONEY: a listener there would change their outcome.
public static class SlotEventPrinter
{
	static readonly SlotEventDispatcher.EventHandler printer = Print;

	public static void Attach()
	{
		SlotEventDispatcher.RemoveAllSlotEventListeners(printer);
		foreach (SlotEventTypes type in Enum.GetValues(typeof(SlotEventTypes)))
		{
			if (type != SlotEventTypes.NONE && type != SlotEventTypes.COUNT && type != SlotEventTypes.CASH_OUT && type != SlotEventTypes.SHOW_INSERT_MONEY)
				SlotEventDispatcher.AddSlotEventListener(type, printer);
		}
	}

	static void Print(SlotEvent e)
	{
		string text = "[event] " + e.eventType;
		foreach (FieldInfo field in e.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.Name != "eventType" && !field.FieldType.IsArray)
				text += " " + field.Name + "=" + field.GetValue(e);
		}
		PlayerLoop.Output(text);
	}
}
