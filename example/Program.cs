// The game's start: loads Splash and runs the player's commands from standard input, one a line.
using System;
using UnityEngine;

Host.Boot(args.Length > 0 ? args[0] : "playerprefs.txt");
string line;
while ((line = Console.ReadLine()) != null)
{
	if (line.Trim().Length == 0) continue;
	Console.WriteLine("> " + line.Trim());
	Console.WriteLine(Host.Run(line));
}
