// The start: reads the player's commands, one a line, and answers each (see README.md).
using System;

string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#")) Game.Execute(line);
}
