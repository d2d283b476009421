using System;
using UnityEngine;

// The start: dotnet run --project player -- [SCENE] [MENU]; commands come one a line on standard input.
public static class Program
{
	public static void Main(string[] args)
	{
		Console.WriteLine("The player is not written yet.");
	}
}
