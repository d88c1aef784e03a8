// The build's scenes, made in code as the editor would save them: each object with the scripts the
// game's code looks up, their fields joined, and buttons calling the handlers their names say.
// Sprites and sound clips are named blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public const int WORLDS = 3;

	public static void Register()
	{
		EngineHost.RegisterScene("Loading", BuildLoading);
		EngineHost.RegisterScene("MainMenu", BuildMainMenu);
		for (int world = 1; world <= WORLDS; world++)
			for (int level = 1; level <= GameMainController.LEVELS_IN_WORLD; level++)
			{
				int w = world, l = level;
				EngineHost.RegisterScene(SceneBase.getLevelSceneName(w, l), () => BuildLevel(w, l));
			}
		EngineHost.RegisterScene("GameComplete", BuildGameComplete);

		GameObject camera = new GameObject("GameCamera");
		camera.AddComponent<Camera>();
		EngineHost.RegisterResource("Prefabs/Camera/GameCamera", camera);
	}

	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Hidden<T>(T component) where T : Component
	{
		component.gameObject.SetActive(false);
		return component;
	}

	static Sprite Art(string name) => new Sprite { name = name };

	static Image MakeImage(string name, GameObject parent, float x = 0, float y = 0) => Make(name, parent, x, y).AddComponent<Image>();

	static Button MakeButton(string name, GameObject parent, Action onClick, float x = 0, float y = 0)
	{
		GameObject go = MakeImage(name, parent, x, y).gameObject;
		Button button = go.AddComponent<Button>();
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return button;
	}

	static void MakeSoundController()
	{
		GameObject go = Make("SoundController", null);
		go.AddComponent<AudioSource>();
		SoundController sound = go.AddComponent<SoundController>();
		sound.ButtonClick = new AudioClip { name = "ButtonClick" };
		sound.BallCrash = new AudioClip { name = "Boom" };
	}

	static void BuildLoading()
	{
		Make("Loading", null).AddComponent<Loading>();
		Make("AppodealInit", null).AddComponent<AppodealInit>();
	}

	static void BuildMainMenu()
	{
		MakeSoundController();
		GameObject root = Make("MainMenu", null);
		MainMenu menu = root.AddComponent<MainMenu>();
		MakeButton("ButtonPlay", root, menu.OnPlayButton, 0, -100);
		MakeButton("ButtonOptions", root, menu.OnOptionsButton, 0, -300);
		menu.SpaceBackground = Hidden(MakeImage("SpaceBackground", root)).gameObject;

		menu.PanelWorlds = Make("PanelWorlds", root);
		for (int world = 1; world <= WORLDS; world++)
		{
			int w = world;
			MakeButton("ButtonWorld" + w, menu.PanelWorlds, () => menu.OnWorldButton(w), (w - 2) * 400);
		}
		MakeButton("ButtonWorldsBack", menu.PanelWorlds, menu.OnWorldsBackButton, -800, 500);
		menu.PanelWorlds.SetActive(false);

		ChooseLevel choose = menu.PanelChooseLevel = Hidden(Make("PanelChooseLevel", root).AddComponent<ChooseLevel>());
		GameObject panel = choose.gameObject;
		choose.TextLevelName = Make("TextLevelName", panel, 0, 500).AddComponent<Text>();
		choose.ButtonLeft = MakeButton("ButtonLeft", panel, choose.OnLeftButton, -900);
		choose.ButtonRight = MakeButton("ButtonRight", panel, choose.OnRigthButton, 900);
		choose.PagePointer1 = MakeImage("PagePointer1", panel, -100, -500);
		choose.PagePointer2 = MakeImage("PagePointer2", panel, 0, -500);
		choose.PagePointer3 = MakeImage("PagePointer3", panel, 100, -500);
		MakeButton("ButtonChooseLevelBack", panel, menu.OnChooseLevelBackButton, -800, 500);
		choose.LevelsHolder = Make("LevelsHolder", panel);
		choose.LevelButtons = new List<LevelButton>();
		for (int i = 0; i < GameMainController.LEVELS_IN_WORLD; i++)
		{
			int page = Math.Min(i / 10, 2);
			GameObject go = MakeButton("ButtonLevel" + (i + 1), choose.LevelsHolder, null, page * 2000 + (i - page * 10 - 5) * 150).gameObject;
			LevelButton button = go.AddComponent<LevelButton>();
			button.CurrentSprite = Art("LevelCurrent");
			button.OpenSprite = Art("LevelOpen");
			button.LockedSprite = Art("LevelLocked");
			button.FirstStar = MakeImage("Star1", go, -40, -60).gameObject;
			button.SecondStar = MakeImage("Star2", go, 0, -60).gameObject;
			button.ThirdStar = MakeImage("Star3", go, 40, -60).gameObject;
			choose.LevelButtons.Add(button);
		}

		menu.PanelOptions = Make("PanelOptions", root);
		menu.SoundButton = MakeButton("ButtonSound", menu.PanelOptions, menu.OnSoundButton, -200).gameObject.AddComponent<SoundButton>();
		menu.SoundButton.OnSprite = Art("SoundOn");
		menu.SoundButton.OffSprite = Art("SoundOff");
		menu.VibrationButton = MakeButton("ButtonVibro", menu.PanelOptions, menu.OnVibroButton, 200).gameObject.AddComponent<VibrationButton>();
		menu.VibrationButton.OnSprite = Art("VibrationOn");
		menu.VibrationButton.OffSprite = Art("VibrationOff");
		MakeButton("ButtonCloseOptions", menu.PanelOptions, menu.OnCloseOptionsButton, 0, -300);
		menu.PanelOptions.SetActive(false);

		menu.PanelLoading = Make("PanelLoading", root);
		menu.LoadingProgress = MakeImage("LoadingProgress", menu.PanelLoading);
		menu.PanelLoading.SetActive(false);

		menu.PanelExit = Make("PanelExit", root);
		MakeButton("ButtonExitYes", menu.PanelExit, menu.OnExitYesButton, -200);
		MakeButton("ButtonExitNo", menu.PanelExit, menu.OnExiteNoButton, 200);
		menu.PanelExit.SetActive(false);

		menu.PanelRateUs = Make("PanelRateUs", root);
		MakeButton("ButtonRateYes", menu.PanelRateUs, menu.OnRateYes, -200);
		MakeButton("ButtonRateNo", menu.PanelRateUs, menu.OnRateNo, 200);
		menu.PanelRateUs.SetActive(false);
	}

	static T MakeElement<T>(string name, LevelElementType type, float x, float y, float z) where T : LevelElementBase, new()
	{
		GameObject go = Make(name, null, x, y, z);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<BoxCollider>();
		T element = go.AddComponent<T>();
		element.elementType = type;
		return element;
	}

	// One layout for every level: a row of bricks from the start to the exit, a pill on the way and
	// a moving brick beside it.
	static void BuildLevel(int world, int level)
	{
		GameObject game = Make("Game", null);
		GameMainController main = game.AddComponent<GameMainController>();
		main.World = world;
		main.Level = level;
		game.AddComponent<GameAnimationManager>();
		MakeSoundController();

		GameObject start = Make("Start", null);
		GameObject ball = Make("Ball", start);
		ball.AddComponent<AudioSource>();
		ball.AddComponent<Animation>();
		Make("BallMesh", ball).AddComponent<MeshRenderer>();
		BallPartsHolder holder = Make("BallPartsHolder", ball.transform.Find("BallMesh").gameObject).AddComponent<BallPartsHolder>();
		holder.Parts = new List<ElementBallPart>();
		for (int i = 0; i < 4; i++)
		{
			GameObject part = Make("BallPart" + (i + 1), holder.gameObject, i % 2 * 0.2f - 0.1f, 0, i / 2 * 0.2f - 0.1f);
			part.tag = "BallPart";
			part.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
			part.AddComponent<MeshRenderer>();
			part.AddComponent<MeshCollider>();
			Rigidbody body = part.AddComponent<Rigidbody>();
			body.isKinematic = true;
			body.useGravity = false;
			holder.Parts.Add(part.AddComponent<ElementBallPart>());
			part.SetActive(false);
		}
		Make("StartDirection", start);
		Make("LevelController", null).AddComponent<LevelController>().StartObject = start;

		for (int z = 0; z <= 4; z++)
			MakeElement<LevelElementBase>("Brick" + (z + 1), LevelElementType.Brick, 0, -1, z);
		MakeElement<LevelElementBase>("Pill", LevelElementType.Pill, 0, 0, 2).transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		MakeElement<ElementMovingBrick>("MovingBrick", LevelElementType.MovingBrick, 2, -1, 0).moveOffset = new Vector3(0, 0, 2);

		GameObject exit = Make("Exit", null, 0, 0, 4);
		exit.AddComponent<ExitParts>();
		exit.AddComponent<BoxCollider>().isTrigger = true;
		GameObject partsTrigger = Make("BallPartsTrigger", null, 0, 0, 4);
		BoxCollider box = partsTrigger.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.enabled = false;
		partsTrigger.AddComponent<BallPartsTrigger>();
	}

	static void BuildGameComplete()
	{
		GameCompleteMenu menu = Make("GameComplete", null).AddComponent<GameCompleteMenu>();
		menu.Elements = Make("Elements", menu.gameObject);
		MakeImage("TextLevelComplete", menu.Elements, 0, 200);
		MakeButton("ButtonOk", menu.Elements, menu.OnOkButton);
		menu.Loading = Make("Loading", menu.gameObject);
		menu.LoadingProgress = MakeImage("LoadingProgress", menu.Loading);
		menu.Loading.SetActive(false);
	}
}
