// The host's part: builds scene "MainMenu", then plays the commands read from standard input.
using System;
using UnityEngine;

// The scripts' requests go to loopback only: the proxy setting is always set.
if (Environment.GetEnvironmentVariable("http_proxy") == null)
{
    Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:5080");
}
Host.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    Host.Run(line);
}
// Unity saves PlayerPrefs on quit.
PlayerPrefs.Save();
