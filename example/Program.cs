using System;
using UnityEngine;

// The start: builds the menu, then plays one command a line from standard input (see README).
Engine.LevelBuilder = Levels.Build;
Engine.LoadLevel(0);
string line;
while ((line = Console.ReadLine()) != null)
    Host.Do(line);
