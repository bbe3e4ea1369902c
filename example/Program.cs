// The start, the engine's part: builds the scene, runs frames of 1/60 s, sends each typed line to the
// GameController as a button's message ("wait S" lets S seconds pass) and prints the screen.
using System;
using UnityEngine;

public class Program
{
	public static GameController controller;
	public static EnemyController enemies;

	public static void Main()
	{
		BuildScene();
		Engine.RunFrame(1 / 60f);
		PrintScreen();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (line.StartsWith("wait "))
			{
				for (int i = (int)Math.Round(float.Parse(line.Substring(5)) * 60); i > 0; i--)
					Engine.RunFrame(1 / 60f);
			}
			else
			{
				controller.gameObject.SendMessage(line.Trim());
				Engine.RunFrame(1 / 60f);
			}
			PrintScreen();
		}
	}

	// Fields are set while each object is inactive, so they are filled before its Awake.
	public static void BuildScene()
	{
		new GameObject("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";

		controller = Hidden("GameController").AddComponent<GameController>();
		controller.startBG = new GameObject("startBG");
		controller.helpBG = Hidden("helpBG");
		controller.quitBG = Hidden("quitBG");
		controller.overBG = Hidden("overBG").AddComponent<tk2dSprite>();
		controller.pauseBG = Hidden("pauseBG").AddComponent<tk2dSprite>();
		controller.startBest = new GameObject("startBest").AddComponent<tk2dTextMesh>();
		controller.top1 = new GameObject("top1").AddComponent<tk2dTextMesh>();
		controller.top2 = new GameObject("top2").AddComponent<tk2dTextMesh>();
		controller.top3 = new GameObject("top3").AddComponent<tk2dTextMesh>();
		controller.startMusic = new AudioClip { name = "startMusic" };
		controller.gameMusic = new AudioClip { name = "gameMusic" };
		controller.overMusic = new AudioClip { name = "overMusic" };
		controller.gameObject.SetActive(true);

		enemies = Hidden("EnemyController").AddComponent<EnemyController>();
		enemies.rock = Prefab("rock");
		enemies.enemy = Prefab("enemy");
		enemies.gui = Prefab("fish");
		enemies.gameObject.SetActive(true);
	}

	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static EnemyMove Prefab(string name)
	{
		GameObject go = Hidden(name);
		go.AddComponent<tk2dSprite>();
		return go.AddComponent<EnemyMove>();
	}

	// The shown panels, the labels, then each spawned object that is out of its pool.
	static void PrintScreen()
	{
		string panels = "panels:", labels = "\nlabels:", objects = "";
		foreach (GameObject go in Engine.scene)
			if (go.activeSelf && go.name.EndsWith("BG"))
				panels += " " + go.name;
			else if (go.GetComponent<tk2dTextMesh>() != null)
				labels += " " + go.name + " " + go.GetComponent<tk2dTextMesh>().text;
			else if (go.activeSelf && go.GetComponent<EnemyMove>() != null)
				objects += "\n" + go.name + " " + go.GetComponent<tk2dSprite>().sprite + " at " + go.transform.position + " scale " + go.transform.localScale.x;
		Console.WriteLine(panels + labels + objects);
	}
}
