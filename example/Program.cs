/*
 * The start: the host's part of the engine player. Loads the game's scene, then reads one command
 * a line from standard input: tap X Y, press NAME, wait S, show. An optional argument names the
 * file that keeps the saved game.
 */
using System;

public static class Program
{
	static void Main(string[] args) {
		UnityEngine.PlayerPrefs.Open(args.Length > 0 ? args[0] : null);
		Host.Load();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Host.Command(line);
		}
	}
}
