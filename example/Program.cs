// The start: does the engine's and the player's part for the game scene. Arguments MODE LEVEL DINO
// set what the menu would; each line of standard input is one command, answered by a status line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	public static GameObject[] prefabs;
	public static GameManager Game;

	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		int Arg(int i, int unset) => args.Length > i ? int.Parse(args[i]) : unset;
		Play(Arg(0, 1), Arg(1, 1), Arg(2, 0));
		Console.WriteLine(Status());
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(Do(line));
	}

	/// <summary>As the menu starts a level: the prefabs once, then scene 2 loaded and one frame.</summary>
	public static void Play(int mode, int level, int dino)
	{
		GuiManager.Mode = mode;
		GuiManager.level = level;
		GuiManager.Dinono = dino;
		prefabs ??= Enumerable.Range(0, 16).Select(i => Made("animal" + i).AddComponent<AI>().gameObject).ToArray();
		Frames.scenes[2] = GameScene;
		Application.LoadLevel(2);
		Frames.Run(Frames.step);
	}

	/// <summary>The game scene's set-up, scene 2.</summary>
	public static void GameScene()
	{
		var gm = Made("GameManager").AddComponent<GameManager>();
		gm.hod = Made("hod");
		gm.pausepanel = Made("pausepanel", false);
		gm.completepanel = Made("completepanel", false);
		gm.failpanel = Made("failpanel", false);
		gm.loadingpanel = Made("loadingpanel", false);
		gm.minimap = Made("minimap");
		gm.extrapoints = Made("extrapoints", false);
		gm.istructionpanel = Made("istructionpanel", false);
		gm.Enemy = Made("Enemy").AddComponent<Text>();
		gm.tips = Made("tips").AddComponent<Text>();
		gm.dinosaur = Enumerable.Range(0, 4).Select(i => Made("dinosaur" + i, false)).ToArray();
		gm.dinosprefabs = prefabs;
		// Spawn point 0 stands 5 units from the player, the others 20 units apart beyond it.
		gm.dinopositions = Enumerable.Range(0, 7).Select(i => Made("spawn" + i)).ToArray();
		for (int i = 0; i < 7; i++)
			gm.dinopositions[i].transform.position = new Vector3(5 + 20 * i, 0, 0);
		gm.wavepointGroup = new[] { Made("waypoints").AddComponent<WaypointGroup>() };
		var player = Made("player");
		player.tag = "Player";
		player.AddComponent<Controller>();
		player.AddComponent<Dinohit>();
		Made("music").AddComponent<DontDestroy>();
		Game = gm;
	}

	static GameObject Made(string name, bool shown = true)
	{
		var o = new GameObject(name);
		o.SetActive(shown);
		return o;
	}

	/// <summary>Carries out one command line and answers with the status line.</summary>
	public static string Do(string line)
	{
		var word = line.Trim().Split(' ', 2);
		string arg = word.Length > 1 ? word[1].Trim() : "";
		switch (word[0])
		{
			case "wait": Frames.Run(float.Parse(arg)); break;
			case "click": Game.canvasbtn(arg); break;
			case "cancel": Game.cancel(); break;
			case "hit":
				var other = Made("collider");
				other.tag = arg;
				GameObject.FindGameObjectWithTag("Player").SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
				UnityEngine.Object.Destroy(other);
				break;
			case "kill": GameManager.Killed++; break;
			case "bonus": GameManager.Extrapoints = true; break;
			default: return "unknown command: " + line;
		}
		return Status();
	}

	static string Status()
	{
		var player = GameObject.FindGameObjectWithTag("Player");
		bool level = Frames.scene.Contains(Game.gameObject);
		var panels = new[] { Game.hod, Game.pausepanel, Game.completepanel, Game.failpanel, Game.loadingpanel,
			Game.minimap, Game.extrapoints, Game.istructionpanel }.Where(p => p.activeSelf && Frames.scene.Contains(p));
		return $"scene {Application.loadedLevel} | timeScale {Time.timeScale} | HUD {(level ? Game.Enemy.text : "-")} | tip {(level ? Game.tips.text : "-")}"
			+ $" | hitPoints {(player != null ? (object)player.GetComponent<Controller>().hitPoints : "-")} | animals {Frames.scene.Count(o => o.GetComponent<AI>() != null)}"
			+ $" | panels {string.Join(",", panels.Select(p => p.name))} | TotalCash {PlayerPrefs.GetInt("TotalCash")}"
			+ $" Levels {PlayerPrefs.GetInt("Levels")} Levels2 {PlayerPrefs.GetInt("Levels2")} Levels3 {PlayerPrefs.GetInt("Levels3")}"
			+ $" | islevel {GameManager.islevel} homeback {GameManager.homeback}";
	}
}
