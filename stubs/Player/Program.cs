// Stand-in for the host's part of the Unity player and no more: it makes the scene's GameObjects
// (Begin, and the main camera with its TBPan and the FingerGestures detectors), runs the engine stand-in's frame loop, and reads the typed commands (stdin, or the
// file named as the first argument) that are the screen and the input (see README).
using System;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;

public static class Program
{
    public static int Main(string[] args)
    {
        Engine.Init();
        new GameObject("Begin").AddComponent<Begin>();
        new GameObject("Camera", typeof(Camera), typeof(TBPan), typeof(FingerDownDetector), typeof(FingerUpDetector), typeof(DragRecognizer)).tag = "MainCamera";
        for (int i = 0; i < 10; i++) Engine.Step();
        var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Console.WriteLine(Shell.Help);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            var output = Shell.Execute(line);
            if (output == null) break;
            if (output.Length > 0) Console.WriteLine(output);
            Engine.Step();
        }
        return 0;
    }
}
