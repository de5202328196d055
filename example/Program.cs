// The host's part of the game, which Unity plays in the real one: builds the game's three scenes
// from its own classes, runs the frames and turns typed commands into the player's clicks and
// button presses (wait, click, press, show; see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static readonly string[] planets = { "Mercury", "Venus", "Earth", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune" };

	public static void Main()
	{
		// Start queues scene 0 and runs frame 0, so the splash exists before the first command is
		// read.
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Command(line);
		}
	}

	/// <summary>Registers the scenes and loads scene 0, the splash.</summary>
	public static void Start()
	{
		// Keys are the level numbers given to Application.LoadLevel; a load destroys every object
		// whose root was not kept by DontDestroyOnLoad, then calls the builder.
		Engine.Scenes[0] = Splash;
		Engine.Scenes[1] = Menu;
		Engine.Scenes[2] = Play;
		// LoadLevel only records the request; Frame(0) performs it and then wakes and starts the
		// splash's behaviours.
		Application.LoadLevel(0);
		Engine.Frame(0);
	}

	public static void Splash() => Make("Splash").AddComponent<SceanDelay>();

	public static void Menu()
	{
		// levels.json is read from beside the executable each time the menu is built; a missing
		// file throws during the scene load.
		Make("LevelLoader").AddComponent<loadLevel>().LevelData = new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "levels.json")) };
		GameObject sound = Make("SoundSystem");
		soundSystem system = sound.AddComponent<soundSystem>();
		system.sfx = sound.AddComponent<AudioSource>();
		system.music = sound.AddComponent<AudioSource>();
		system.on = Resources.Load<Sprite>("SoundOn");
		system.off = Resources.Load<Sprite>("SoundOff");
		system.mOn = Resources.Load<Sprite>("MusicOn");
		system.mOff = Resources.Load<Sprite>("MusicOff");
		Make("Sun", null, "Sun").AddComponent<AudioSource>();
		foreach (string name in planets)
		{
			GameObject planet = Make(name, null, name);
			planet.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(name);
			// Each planet is tagged with its own name and has a hidden Glow child, which the tests
			// read as the sign that the planet is chosen.
			Hidden("Glow", planet);
			planet.AddComponent<activatePlanet>();
		}
		Make("PlayButton").AddComponent<loadNextlevel>();
		Make("Store").AddComponent<buyItem>();
		GameObject panel = Make("ShopPanel");
		shop store = panel.AddComponent<shop>();
		store.StarsAmount = Label("StarsAmount", panel);
		// Six level entries, Level_1 to Level_6, each with a hidden unlock child and active
		// LockButton, UnlockButton and lock children.
		store.Planets = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			store.Planets[i] = Make("Level_" + (i + 1), panel);
			Hidden("unlock", store.Planets[i]);
			foreach (string child in new[] { "LockButton", "UnlockButton", "lock" }) Make(child, store.Planets[i]);
		}
		// The panel is switched off after its children exist and before any frame, so no behaviour
		// under it wakes until a command activates it; SetActive then wakes them at once.
		panel.SetActive(false);
		Make("Ads").AddComponent<earnstar>().EarnStar = Hidden("EarnStar", null);
		Make("Leaderboard").AddComponent<googleplayleaderboard>();
		GameObject soundButton = Make("SoundButton", null, "soundButton");
		soundButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("SoundOn");
		soundButton.AddComponent<sharingAnimation>();
		GameObject musicButton = Make("MusicButton", null, "musicButton");
		musicButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("MusicOn");
		musicButton.AddComponent<sharingAnimation>();
		GameObject sharing = Make("Sharing");
		sharingAnimation share = sharing.AddComponent<sharingAnimation>();
		Animator animator = sharing.AddComponent<Animator>();
		// These are the methods that SetTrigger("open") and SetTrigger("close") call, in this
		// order, on every behaviour of Sharing.
		animator.events["open"] = new[] { "closing", "showIcons" };
		animator.events["close"] = new[] { "HideIcon", "closing" };
		share.facebook = Hidden("Facebook", sharing);
		share.twitter = Hidden("Twitter", sharing);
		share.sharing = Hidden("Icons", sharing);
		Make("Links").AddComponent<openURL>();
	}

	public static void Play()
	{
		// Behaviours run in the order their objects were made, so GameControll's Awake, Start and
		// Update come before GamePlay's in each frame.
		Make("GameControll").AddComponent<GameControll>();
		Make("DropZone").AddComponent<DropZone>();
		GameObject hud = Make("GamePlay");
		GamePlay game = hud.AddComponent<GamePlay>();
		game.UiHud = Make("UiHud", hud);
		game.ScoreText = Label("ScoreText", game.UiHud);
		game.HiScore = Label("HiScore", game.UiHud);
		game.StarsText = Label("StarsText", game.UiHud);
		game.ButtonsHud = Make("ButtonsHud", hud);
		game.pauseButton = Make("PauseButton", hud);
		// GameOver starts hidden, so its label and the emitter's selectEmitter stay unwoken until
		// it is shown.
		game.GameOver = Hidden("GameOver", hud);
		game.FinalScore = Label("FinalScore", game.GameOver);
		GameObject emitter = Make("Emitter", game.GameOver);
		emitter.AddComponent<selectEmitter>().stars = new[] { Hidden("Star1", emitter), Hidden("Star2", emitter), Hidden("Star3", emitter) };
		game.starsCollection = Make("StarsCollection", hud);
		GameObject next = Make("NextUnlock");
		NextunlockPlanet unlock = next.AddComponent<NextunlockPlanet>();
		next.AddComponent<Image>();
		unlock.ScoreToMake = Label("ScoreToMake", next);
		unlock.LockImage = Make("Lock", next).AddComponent<Image>();
		unlock.LockImage.sprite = Resources.Load<Sprite>("Locked");
		unlock.NowUnlocked = Hidden("NowUnlocked", next);
		unlock.unlockImage = Resources.Load<Sprite>("Unlocked");
		Make("Achievements").AddComponent<AchivmentManager>();
		GameObject astroids = Make("Astroids");
		// The Astroid is a hidden template whose MovingAstroid never wakes, while a copy made from
		// it with Instantiate starts active, as the stub's Instantiate always activates the copy.
		GameObject astroid = Hidden("Astroid", astroids);
		astroid.AddComponent<MovingAstroid>().speed = 1;
		astroids.AddComponent<createAstroid>().Astroid = astroid;
		Make("BlastEffect").AddComponent<BlastEffect>();
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.SetParent(parent?.transform);
		return made;
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject made = Make(name, parent);
		made.SetActive(false);
		return made;
	}

	static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

	/// <summary>A live object of that name, active or not.</summary>
	public static GameObject Find(string name) =>
		Engine.Objects.FirstOrDefault(g => g.name == name) ?? throw new KeyNotFoundException("no object named " + name);

	/// <summary>Runs one command, then one frame.</summary>
	public static void Command(string line)
	{
		// Runs of spaces are dropped, so a blank line has no words and falls to the default case.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "wait" when words.Length == 2:
					// Seconds become tenths by rounding: wait 4 runs 40 frames of 0.1 seconds and
					// wait 0.04 runs none; the frame after the command still follows.
					for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 10); i > 0; i--) Engine.Frame(0.1f);
					break;
				case "click" when words.Length == 2:
					// Every behaviour with an OnMouseDown, public or not, gets it; an object with
					// none takes the click without effect.
					foreach (MonoBehaviour b in Find(words[1]).GetComponents<MonoBehaviour>())
						b.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
					break;
				case "press" when words.Length == 3 || words.Length == 4:
					Press(Find(words[1]), words[2], words.ElementAtOrDefault(3));
					break;
				case "show" when words.Length == 1:
					Show();
					break;
				default:
					Console.WriteLine("unknown command: " + line + " (wait SECONDS, click OBJECT, press OBJECT METHOD [ARG], show)");
					return;
			}
		}
		catch (Exception e) when (e is KeyNotFoundException || e is FormatException || e is InvalidCastException)
		{
			// Only a missing object or method and a word that will not convert are reported; an
			// exception from the invoked game method arrives wrapped in TargetInvocationException
			// and is not caught. A failed or unknown command runs no frame.
			Console.WriteLine(e.Message);
			return;
		}
		// This frame, with no time passing, is where a requested scene load, newly woken
		// behaviours and Update take effect.
		Engine.Frame(0);
	}

	/// <summary>
	/// A button: the public method of the object itself or of one of its behaviours, with ARG
	/// made into the parameter's type.
	/// </summary>
	static void Press(GameObject target, string method, string arg)
	{
		// The GameObject is tried first, so its SetActive wins over any behaviour method of that
		// name; behaviours follow in the order they were added.
		foreach (object o in target.GetComponents<MonoBehaviour>().Prepend<object>(target))
		{
			MethodInfo m = o.GetType().GetMethod(method);
			if (m == null) continue;
			// ARG is shaped by each parameter's type: a GameObject by name through Find, a Sprite
			// as the Resources placeholder of that name, anything else by Convert, so "true" gives
			// a bool and "500" an int; several parameters all get the same word.
			m.Invoke(o, m.GetParameters().Select(p =>
				p.ParameterType == typeof(GameObject) ? Find(arg)
				: p.ParameterType == typeof(Sprite) ? Resources.Load<Sprite>(arg)
				: Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
			return;
		}
		throw new KeyNotFoundException("no method " + method + " on " + target.name);
	}

	/// <summary>
	/// The scene, each live active object with what it shows, then the PlayerPrefs.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel);
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			string line = PathOf(g.transform);
			if (g.transform.position.x != 0 || g.transform.position.y != 0) line += " at " + g.transform.position;
			line += string.Concat(g.GetComponents<Text>().Select(t => " text=" + t.text));
			line += string.Concat(g.GetComponents<Image>().Select(i => " sprite=" + i.sprite?.name));
			line += string.Concat(g.GetComponents<SpriteRenderer>().Select(r => " sprite=" + r.sprite?.name));
			line += string.Concat(g.GetComponents<AudioSource>().Select(a => " volume=" + a.volume));
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
				line += string.Concat(b.GetType().GetFields().Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(bool)).Select(f => " " + f.Name + "=" + f.GetValue(b)));
			Console.WriteLine(line);
		}
		// Printed in key order, as the stub keeps them in a SortedDictionary.
		foreach (KeyValuePair<string, object> pref in PlayerPrefs.values) Console.WriteLine(pref.Key + "=" + pref.Value);
	}

	/// <summary>
	/// Builds a path such as ShopPanel/Level_1/lock by walking up to the root.
	/// </summary>
	static string PathOf(Transform t) => t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
}
