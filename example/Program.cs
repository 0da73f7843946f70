// The start: it does the host's part for the scripts. It places the objects of scene 0 (the title)
// and scene 1 (the level) with the tags, child names and public fields their scene files would
// give, and runs one frame for each line it reads.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const int PillowLayer = 8, IgnoreRaycast = 2;
	static readonly GUISkin skin = new GUISkin { name = "skin", customStyles = new[] { new GUIStyle { name = "ElementsPause" }, new GUIStyle { name = "TitrePause" } } };

	public static void Main()
	{
		Register();
		Engine.Load(0);
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	public static void Register()
	{
		Engine.Register(0, Title);
		Engine.Register(1, Level);
	}

	/// <summary>One command: a frame with that input, or with the player turned or moved first.</summary>
	public static void Run(string line)
	{
		try
		{
			Command(line);
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException)
		{
			Unknown(line);
		}
	}

	static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		Transform player = GameObject.FindWithTag("Player")?.transform;
		switch (words[0])
		{
			case "":
				Engine.Frame();
				break;
			case "up":
				Engine.Frame(up: Enum.Parse<KeyCode>(argument));
				break;
			case "click":
				Engine.Frame(click: true);
				break;
			case "button":
				Engine.Frame(button: argument);
				break;
			case "slider":
				Engine.Frame(slider: Number(argument));
				break;
			case "turn":
				player?.Rotate(Vector3.up * Number(argument));
				Engine.Frame();
				break;
			case "walk":
				player?.Translate(Vector3.forward * Number(argument));
				Engine.Frame();
				break;
			case "wait":
				for (int frames = (int)Math.Round(Number(argument) / 0.02); frames > 0; frames--)
					Engine.Frame();
				break;
			default:
				if (Enum.TryParse(words[0], out KeyCode key))
					Engine.Frame(down: key);
				else
					Unknown(line);
				break;
		}
	}

	static void Unknown(string line)
	{
		Console.WriteLine($"unknown command: {line}");
		Engine.Frame();
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static void Title()
	{
		var title = new GameObject("StartScene");
		var start = title.AddComponent<SC_StartScene>();
		(start.skin, start.carreNoir, start.controls) = (skin, Blank("carreNoir"), Blank("controls"));
		GameObject brief = Place("Brief", new Vector3(0, 0, 5), title.transform);
		brief.AddComponent<TextMesh>();
		brief.AddComponent<Renderer>().enabled = false;
		brief.AddComponent<SC_Text3d>();
		var music = new GameObject("Musique");
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "clip" };
		music.AddComponent<SC_Musique>();
	}

	/// <summary>
	/// The player stands at the origin facing +z. Straight ahead is the Statique enemy, 45 degrees
	/// left the QuiSaccroupi, 45 right the crate, 90 left the flask; the Mobile one runs from behind
	/// on the right to 90 right when the player walks 1 into the wave trigger. The end trigger is 4
	/// behind: a walk of 3 enters it.
	/// </summary>
	static void Level()
	{
		GameObject startDoor = Place("StartDoor", new Vector3(0, 0, 1.5f));
		GameObject manager = Place("Manager", default, tag: "Manager");
		var run = manager.AddComponent<SC_Manager>();
		(run.skin, run.T_StartDoor, run.Tx_Cursor) = (skin, startDoor.transform, Blank("Tx_Cursor"));
		manager.AddComponent<SC_EnnemiManager>();
		var pause = manager.AddComponent<SC_PauseMenu>();
		(pause.skin, pause.pauseTexture) = (skin, Blank("pauseTexture"));
		manager.AddComponent<SC_FadeIn>().fadeTexture = Blank("fadeTexture");

		GameObject player = Place("Player", default, tag: "Player", radius: 0.5f);
		player.AddComponent<MouseLook>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<CharacterController>().height = 2;
		player.AddComponent<SC_RunWalk>();
		player.AddComponent<SC_PlayerHealthManager>();
		player.AddComponent<SC_BloodScreen>().fadeTexture = Blank("blood fadeTexture");
		GameObject camera = Place("MainCamera", Vector3.up, player.transform, "MainCamera");
		camera.AddComponent<MouseLook>();
		GameObject impact = Engine.Prefab("pb_Impact");
		var shoot = camera.AddComponent<SC_Shoot>();
		(shoot.pb_Impact, shoot.Pb_BloodParticles, shoot.PillowLayer, shoot.DefaultLayer) = (impact, Engine.Prefab("Pb_BloodParticles"), 1 << PillowLayer, 1);
		camera.AddComponent<AudioSource>().clip = new AudioClip { name = "clip" };
		Place("FusilPlayerParent", new Vector3(0.3f, -0.3f, 0.5f), camera.transform).AddComponent<SC_FusilMovement>();

		GameObject tracer = Engine.Prefab("pb_BalleTraçante");
		tracer.AddComponent<SC_BalleTraçante>();
		tracer.AddComponent<Rigidbody>();
		tracer.AddComponent<Collider>().radius = 0.1f;
		Enemy(SC_EnnemiIA.Comportement.Statique, new Vector3(0, 0, 8), impact, tracer);
		Enemy(SC_EnnemiIA.Comportement.QuiSaccroupi, new Vector3(-8, 0, 8), impact, tracer);
		GameObject mobile = Enemy(SC_EnnemiIA.Comportement.Mobile, new Vector3(8, 0, -5), impact, tracer);
		Place("TriggerWaves", new Vector3(0, 0, 2), layer: IgnoreRaycast, radius: 1.5f, trigger: true).AddComponent<SC_TriggerWaves>().Ga_Ennemis = new[] { mobile };

		GameObject flask = Place("Fiole", new Vector3(-8, 1, 0), tag: "Fiole", radius: 0.5f);
		flask.AddComponent<Rigidbody>();
		GameObject projector = Engine.Prefab("PrefabProjector");
		projector.AddComponent<Projector>();
		flask.AddComponent<SC_Fioles>().PrefabProjector = projector;
		Place("Caisse", new Vector3(8, 1, 8), radius: 0.5f).AddComponent<Rigidbody>();

		GameObject endDoor = Place("EndDoor", new Vector3(0, 0, -6));
		Place("EndTrigger", new Vector3(0, 0, -4), layer: IgnoreRaycast, radius: 1, trigger: true).AddComponent<SC_EndLevel>().T_EndDoor = endDoor.transform;
	}

	/// <summary>An enemy facing the origin, or +z where the Mobile one runs, with its animator, its PillowZone and one limb at head height.</summary>
	static GameObject Enemy(SC_EnnemiIA.Comportement behaviour, Vector3 position, GameObject impact, GameObject tracer)
	{
		GameObject enemy = Place("Ennemi " + behaviour, position, tag: "Ennemi");
		if (behaviour != SC_EnnemiIA.Comportement.Mobile)
			enemy.transform.rotation = Quaternion.LookRotation(default(Vector3) - position);
		var brain = enemy.AddComponent<SC_EnnemiIA>();
		(brain.en_comportement, brain.pb_Impact, brain.pb_BalleTraçante) = (behaviour, impact, tracer);
		enemy.AddComponent<SC_HealthManager>().Mort = new AudioClip { name = "Mort" };
		enemy.AddComponent<AudioSource>().clip = new AudioClip { name = "clip" };
		Place("anim_NME", default, enemy.transform).AddComponent<Animator>();
		Place("PillowZone", Vector3.up, enemy.transform, layer: PillowLayer, radius: 0.9f, trigger: true);
		Place("Membre", Vector3.up, enemy.transform, "Membre", radius: 0.5f).AddComponent<SC_HealthMembreManager>().ParentHealthManager = enemy;
		return enemy;
	}

	/// <summary>A game object at a local position, with a collider when a radius is given.</summary>
	static GameObject Place(string name, Vector3 position, Transform parent = null, string tag = "Untagged", int layer = 0, float radius = 0, bool trigger = false)
	{
		var placed = new GameObject(name) { tag = tag, layer = layer };
		placed.transform.parent = parent;
		placed.transform.localPosition = position;
		if (radius > 0)
		{
			var collider = placed.AddComponent<Collider>();
			(collider.radius, collider.isTrigger) = (radius, trigger);
		}
		return placed;
	}

	static Texture2D Blank(string name) => new Texture2D { name = name };
}
