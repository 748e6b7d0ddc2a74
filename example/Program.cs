using System;

// Plays the engine's part: one command a line from standard input, then the state line.
Host host = new Host ();
string line;
while ((line = Console.ReadLine ()) != null)
	Console.WriteLine (host.Run (line));
