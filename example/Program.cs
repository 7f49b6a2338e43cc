using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host: loads scene 0, then reads lines from standard input. Each line is an optional frame count
/// (default 1), the keys and mouse buttons held for those frames ("mouse0" is the left button) and
/// optionally "x,y", the mouse position in pixels. After each line, one status line.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.levelLoader = Scenes.Build;
		Application.LoadLevel(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			int frames = 1;
			List<string> keys = new List<string>();
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int first = words.Length > 0 && int.TryParse(words[0], out frames) ? 1 : 0;
			frames = first == 0 ? 1 : frames;
			for (int i = first; i < words.Length; i++)
			{
				string[] xy = words[i].Split(',');
				if (xy.Length == 2)
				{
					Engine.mouse = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f);
				}
				else
				{
					keys.Add(words[i]);
				}
			}
			Engine.Frames(frames, keys.ToArray());
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "time {0:0.00} level {1} score {2} lives {3} money {4}",
				Time.time, Application.loadedLevel, scoreScript.Score, scoreScript.lives, GameManagerScript.getPlayersMoney()));
		}
	}
}
