using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part for the scripts: loads a scene, runs frames and feeds in taps, one
/// command at a time (tap NAME, tap X Y, press X Y, move X Y, release, wait SECONDS, show).
/// </summary>
public class Player
{
	public Player(string scene, string menu = null)
	{
		Scenes.Register(menu);
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	// Runs one command; returns what it has to say (show's list, or an error), else "".
	public string Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return "";
		}
		switch (words[0])
		{
			case "tap" when words.Length == 2:
				var target = GameObject.Find(words[1])?.guiTexture;
				if (target == null)
				{
					return "no GUI object \"" + words[1] + "\" on screen\n";
				}
				Rect r = target.GetScreenRect();
				Tap(r.x + r.width / 2f, r.y + r.height / 2f);
				return "";
			case "tap" when words.Length == 3:
				Tap(Number(words[1]), Number(words[2]));
				return "";
			case "press" when words.Length == 3:
				Input.Press(Number(words[1]), Number(words[2]));
				Engine.Frame();
				return "";
			case "move" when words.Length == 3:
				Input.Move(Number(words[1]), Number(words[2]));
				Engine.Frame();
				return "";
			case "release":
				Input.Release();
				Engine.Frame();
				return "";
			case "wait" when words.Length == 2:
				Wait(Number(words[1]));
				return "";
			case "show":
				return Show();
			default:
				return "commands: tap NAME, tap X Y, press X Y, move X Y, release, wait SECONDS, show, quit\n";
		}
	}

	public void Tap(float x, float y)
	{
		Input.Press(x, y);
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}

	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60f); i++)
		{
			Engine.Frame();
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	// The scene's name, then each active object: its GUITexture rect, its text, else its position.
	public static string Show()
	{
		var text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (var g in Engine.SceneObjects)
		{
			string what;
			if (g.guiTexture != null)
			{
				what = g.guiTexture.enabled ? "rect " + g.guiTexture.GetScreenRect() : "rect hidden";
			}
			else if (g.guiText != null || g.GetComponent<TextMesh>() != null)
			{
				what = "text \"" + (g.guiText != null ? g.guiText.text : g.GetComponent<TextMesh>().text) + "\"";
			}
			else
			{
				what = "at " + g.transform.position;
			}
			if (g.camera != null)
			{
				what += g.camera.enabled ? ", camera on" : ", camera off";
			}
			text.Append("  " + g.name + "  " + what + "\n");
		}
		return text.ToString();
	}
}
