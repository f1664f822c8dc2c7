// Plays level N of the game as a player would: dotnet run --project example -- N
using System;

if (args.Length != 1 || !int.TryParse(args[0], out int level) || !Host.Parts.ContainsKey(level)) {
	Console.WriteLine("usage: dotnet run --project example -- N, N a level: 1, 2, 4, 5, 6 or 7");
	return 2;
}
Host.Build(level);
Host.Play(level);
return 0;
