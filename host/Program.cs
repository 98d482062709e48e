// Starts the game at its main menu and reads commands from standard input, one a line.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Commands.Start();
		Console.WriteLine(Commands.Show());
		Console.WriteLine(Commands.Help);
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			Console.WriteLine(Commands.Run(line));
		}
		if (EngineHost.QuitRequested) Console.WriteLine("the game quit");
		return 0;
	}
}
