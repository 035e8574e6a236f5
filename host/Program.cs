// The host: the one short example that does the engine's part. It builds the three scenes the
// scripts name, with the objects and Inspector values they look up and blank placeholder art,
// opens MainMenu, then plays the commands read from standard input (the README lists them).
// An argument names the store the build is for: Google (the default), Amazon or Nook.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		if (args.Length > 0) GamePlay.androidversion = (AndroidVersion)Enum.Parse(typeof(AndroidVersion), args[0]);
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try { Do(line); }
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { Console.WriteLine("bad command: " + line); }
		}
	}

	/// <summary>Opens MainMenu and runs until the loads it leads to are done.</summary>
	public static void Start()
	{
		Engine.scenes["startGame"] = StartGameScene;
		Engine.scenes["MainMenu"] = MainMenuScene;
		Engine.scenes["LudoGame"] = LudoGameScene;
		Engine.Start("MainMenu");
		Run(1);
	}

	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "wait": Run((int)Math.Round(Number(w[1]) * 50)); break;
			case "click": Engine.click = new Vector2(Number(w[1]), Number(w[2])); Run(1); break;
			case "tap": Tap(w[1], w.Length > 2 ? int.Parse(w[2]) : 0); Run(1); break;
			case "key": Engine.key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]); Run(1); break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs that many frames, and on while a frame ends in a level load, so that a new level has had its first frame.</summary>
	static void Run(int frames)
	{
		bool loaded = false;
		for (int i = 0; (i < frames || loaded) && !Engine.quit; i++) loaded = Engine.Frame();
	}

	/// <summary>Press and release on the object named name, or on the nth object tagged name.</summary>
	static void Tap(string name, int n)
	{
		GameObject o = n > 0 ? GameObject.FindGameObjectsWithTag(name).ElementAtOrDefault(n - 1) : GameObject.Find(name);
		if (o == null)
		{
			Console.WriteLine("nothing to tap: " + name);
			return;
		}
		foreach (string message in new[] { "OnMouseEnter", "OnMouseDown", "OnMouseUp", "OnMouseExit" }) o.SendMessage(message);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (string text in Engine.texts) Console.WriteLine(text);
		if (Application.loadedLevelName != "LudoGame") return;
		Console.WriteLine("turn " + game.turn + ", mode " + game.gameMode + ", die " + game.diceNo + ", throws " + game.throwNo + ", winner " + game.winner);
		foreach (string tag in new[] { "P1", "P2", "P3", "P4" })
		{
			piece1[] pieces = GameObject.FindGameObjectsWithTag(tag).Select(o => o.GetComponent<piece1>()).ToArray();
			if (pieces.Length > 0) Console.WriteLine(tag + ": " + string.Join(", ", pieces.Select(p => p.pMode + " " + p.cField)));
		}
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static void StartGameScene()
	{
		Add<StartGame>("StartGame");
		Add<AdsManager>("AdsManager");
		Add<TransitionManager>("TransitionManager");
		SoundEffect sound = Add<SoundEffect>("SoundEffect");
		sound.gameObject.AddComponent<AudioSource>();
		sound.clips = Enum.GetNames(typeof(Sound)).Select(Clip).ToArray();
	}

	static void MainMenuScene()
	{
		Add<MainMenu>("MainMenu");
		setup seats = Add<setup>("setup");
		seats.gameObject.AddComponent<AudioSource>();
		seats.ludoSkin = new GUISkin();
		seats.title = new Texture2D();
		seats.pstatus = new[] { "Off", "Human", "CPU" };
		seats.navSound = Clip("nav");
		Add<BackButton>("BackButton");
		Add<GotoWeb>("moreGames");
	}

	// Each player's corner of the board, indexed from 1 like the scripts' arrays.
	static readonly Vector3[] corners = { new Vector3(), new Vector3(27, 0, 27), new Vector3(27, 0, -27), new Vector3(-27, 0, -27), new Vector3(-27, 0, 27) };
	static readonly int[] startFields = { 0, 1, 15, 29, 43 };
	static readonly int[] firstHomeFields = { 0, 53, 11, 25, 39 };

	static void LudoGameScene()
	{
		game board = Add<game>("game");
		board.gameObject.AddComponent<AudioSource>();
		board.players = new game.Player[5];
		board.ludoSkin = new GUISkin();
		board.pieceSound = Clip("piece");
		board.diceSound = Clip("dice");
		board.winSound = Clip("win");
		board.p1o = Player(1, out board.p1base);
		board.p2o = Player(2, out board.p2base);
		board.p3o = Player(3, out board.p3base);
		board.p4o = Player(4, out board.p4base);
		Add<dice>("dice").diceSound = Clip("dice");
		CPU cpu = Add<CPU>("CPU");
		cpu.throwDelay = 0.5f;
		cpu.selectDelay = 0.5f;
		cpu.newPiece = 50;
		cpu.canEat = 80;
		cpu.inHouse = 60;
		cpu.roadValue = 1;
		// The fields lie round a ring, in order.
		for (int i = 1; i <= 56; i++)
		{
			double a = i * Math.PI / 28;
			new GameObject("field " + i) { tag = i.ToString() }.transform.position = new Vector3((float)(20 * Math.Sin(a)), 0, (float)(20 * Math.Cos(a)));
		}
		Add<selection>("selection");
		Add<campivot>("campivot").angles = new[] { 0, 45, 135, 225, 315 };
		cam camera = Add<cam>("Main Camera");
		camera.transform.position = new Vector3(0, 60, -60);
		camera.transform.rotation = Quaternion.LookRotation(new Vector3(0, -60, 60));
		camera.dist = 15;
		camera.transArray = corners.Select((c, p) => new GameObject("view " + p) { transform = { position = c } }.transform).ToArray();
		GameButtons buttons = Add<GameButtons>("GameButtons");
		buttons.guiskin = new GUISkin();
		buttons.menuButton = new Texture2D();
		buttons.helpButton = new Texture2D();
		buttons.restartButton = new Texture2D();
		ShowHelp help = Add<ShowHelp>("ShowHelp");
		help.oGUI = new GUISkin();
		help.mWindowContent = new GUIContent();
		Add<BackButton>("BackButton");
	}

	/// <summary>Player p's four base spots, named in bases[1..4], and its piece prefab with the board's values for p.</summary>
	static GameObject Player(int p, out string[] bases)
	{
		bases = new string[5];
		for (int k = 1; k <= 4; k++)
		{
			bases[k] = "p" + p + "base" + k;
			new GameObject(bases[k]).transform.position = corners[p] + new Vector3(k % 2 * 4 - 2, 0, k / 3 * 4 - 2);
		}
		GameObject prefab = Engine.Prefab("p" + p + "o");
		prefab.tag = "P" + p;
		piece1 piece = prefab.AddComponent<piece1>();
		piece.sField = startFields[p];
		piece.homeFields = Enumerable.Range(firstHomeFields[p], 4).ToArray();
		piece.fieldLimit = piece.homeFields[3];
		piece.skipFields = Enumerable.Range(1, 4).Where(q => q != p).SelectMany(q => Enumerable.Range(firstHomeFields[q], 4)).ToArray();
		// After the last skipped block (30 dice points) and before a roll could pass home (38).
		piece.roadLimit = 34;
		piece.roadEnd = 43;
		piece.moveCurve = new AnimationCurve();
		return prefab;
	}
}
