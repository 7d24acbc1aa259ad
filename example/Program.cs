/*
 * The host's part, which the Unity player does for the app: it adds BaseApplication to a new
 * GameObject with the config file given, runs frames, and reads commands from standard input:
 * click PATH (invokes the Button at that hierarchy path), search TEXT, wait SECONDS, print.
 * After each command one second of frames runs; the end of input ends the program.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

BaseApplication lApp = new GameObject("App").AddComponent<BaseApplication>();
lApp.ConfigFile = args[0];
Player.Run(1f);

string lLine;
while ((lLine = Console.ReadLine()) != null)
{
    string[] lCommand = lLine.Split(' ', 2);
    string lArgument = lCommand.Length > 1 ? lCommand[1] : "";
    switch (lCommand[0])
    {
        case "click":
            GameObject lTarget = GameObject.Find(lArgument);
            if (lTarget == null)
                Console.WriteLine("nothing to click at " + lArgument);
            else
                lTarget.GetComponent<Button>().onClick.Invoke();
            break;
        case "search":
            UnityEngine.Object.FindObjectOfType<SearchEngineController>().Search(lArgument);
            break;
        case "wait":
            Player.Run(float.Parse(lArgument, CultureInfo.InvariantCulture));
            break;
        case "print":
            Player.Print(Console.Out);
            break;
    }
    Player.Run(1f);
}
