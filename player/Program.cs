using System;
using UnityEngine;

// The start: dotnet run --project player -- [SCENE] [MENU], then commands one a line on standard
// input until "quit" or its end. Progress is kept in playerprefs.txt in the working directory.
public static class Program
{
	public static int Main(string[] args)
	{
		PlayerPrefs.UseFile("playerprefs.txt");
		Player player;
		try
		{
			player = new Player(args.Length > 0 ? args[0] : "menupage", args.Length > 1 ? args[1] : null);
		}
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			return 1;
		}
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			try
			{
				Console.Write(player.Run(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		return 0;
	}
}
