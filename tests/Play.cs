using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's scene, time and input are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and loads scenes as the example does.</summary>
public abstract class Play
{
    protected Play()
    {
        Engine.Reset();
        SceneManager.loader = Scenes.Load;
    }

    /// <summary>Builds ZombieMain and runs it, by default two frames, so that its first zombies have started.</summary>
    protected static void StartRound(float seconds = 0.2f)
    {
        Scenes.Load("ZombieMain");
        Run(seconds);
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.1f); i++)
            Engine.Frame(0.1f);
    }

    protected static GameObject Zombie(int i = 0) => GameManager.zombieList[i];

    protected static GameManager Manager => UnityEngine.Object.FindObjectsOfType<GameManager>()[0];

    protected static void Press(KeyCode key)
    {
        Input.keys.Add(key);
        Run(0.1f);
        Input.keys.Clear();
    }

    /// <summary>Puts a human with one hit left on the first zombie, moved to (3, 1, 3), and pukes.</summary>
    protected static Human PukeOnHuman(string tag = "Human")
    {
        Zombie().transform.position = new Vector3(3, 1, 3);
        var human = GameManager.humans[0];
        human.gameObject.tag = tag;
        human.health = 1;
        human.target = Zombie();
        human.transform.position = Zombie().transform.position;
        Press(KeyCode.Space);
        return human;
    }

    /// <summary>Lets every zombie's health run out, and runs the frames in which the game sees it.</summary>
    protected static void KillHorde()
    {
        foreach (var zombie in GameManager.zombieList)
            zombie.GetComponent<ZombieScript>().health = 0;
        Run(0.3f);
    }
}
