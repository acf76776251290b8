// The start: builds the scene named on the command line ("Main Menu" unless given), then plays it
// from the lines typed on standard input (see Host). End of input quits and saves PlayerPrefs.
using System;
using UnityEngine;

Host.Start(args.Length > 0 ? string.Join(" ", args) : "Main Menu");
string line;
while ((line = Console.ReadLine()) != null)
	Host.Execute(line);
Engine.Quit();
