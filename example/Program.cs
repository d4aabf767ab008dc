using System;
using UnityEngine;

// Starts on the title screen, then reads one key press a line; see README.
Host.Start("PlayerPrefs.txt");
Console.Write(Host.Screen());
for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
{
    Host.Run(line);
    Console.Write(Host.Screen());
}
