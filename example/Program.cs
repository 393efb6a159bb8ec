// The start: builds the intro scene, then reads one line of input per frame of 0.1 s and prints
// one status line per frame, until the input ends. Name=value sets an axis; any other word is a
// key held in that frame, by its KeyCode name.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.loader = Scenes.Load;
Scenes.Load("Intro");
string line;
while ((line = Console.ReadLine()) != null)
{
    Input.axes.Clear();
    Input.keys.Clear();
    foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        var axis = word.Split('=');
        if (axis.Length == 2)
            Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
        else if (Enum.TryParse(word, out KeyCode key))
            Input.keys.Add(key);
    }
    Engine.Frame(0.1f);
    Console.WriteLine(Scenes.Status());
}
