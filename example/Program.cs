/*
 * Loads player.prefs and runs one frame, then executes each stdin line until end of input and
 * saves prefs back.
 */
using System;
using UnityEngine;

// 游戏的启动：dotnet run --project example，命令见 README
const string prefs = "player.prefs";
Host.Start(prefs);
PlayerLoop.RunFrame();
Console.WriteLine(Host.Run("show"));
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Console.WriteLine(Host.Run(line));
}
PlayerPrefs.SaveFile(prefs);
