/*
 * Each input line is split on spaces into a verb and its arguments. hold, release and axis change
 * Engine's input state, press and wait run frames through Scenes, and click sends a pointer click.
 * Only wait prints the status line afterwards.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: loads "Start", then follows the player's input from standard input, one command a
// line, until the input ends or Application.Quit is called.
Scenes.Load("Start");
string line;
while (!Engine.quitCalled && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    // A key counts only when the line has exactly two words, so "hold E" gives KeyCode.E while
    // "hold E x" is not understood.
    bool keyGiven = Enum.TryParse(words.Length == 2 ? words[1] : "", out KeyCode key);
    float? last = Number(words[^1]);
    try
    {
        if (words[0] == "hold" && keyGiven)
            Engine.Hold(key);
        else if (words[0] == "release" && keyGiven)
            Engine.Release(key);
        else if (words[0] == "press" && keyGiven)
            Scenes.Press(key);
        else if (words[0] == "axis" && words.Length >= 3 && last != null)
            Engine.SetAxis(string.Join(" ", words[1..^1]), last.Value);
        else if (words[0] == "click" && (words.Length == 2 || words.Length == 4 && Number(words[2]) != null && last != null))
        {
            if (!Scenes.Click(words[1], words.Length == 4 ? Number(words[2]).Value : 0f, words.Length == 4 ? last.Value : 0f))
                Console.WriteLine($"No button {words[1]} on show");
        }
        else if (words[0] == "wait" && words.Length == 2 && last >= 0f)
        {
            // Reached only when the lifted comparison last >= 0f held, so a missing or negative
            // time falls through to "Not understood".
            Scenes.Run(last.Value);
            Console.WriteLine(Scenes.Status());
        }
        else
            Console.WriteLine("Not understood: " + line);
    }
    catch (Exception e)
    {
        Console.WriteLine($"{e.GetType().Name}: {e.Message}");
    }
}

static float? Number(string text) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : null;
