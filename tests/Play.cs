using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The engine stand-in is one player loop for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene with the example's own builders and plays it with the example's commands.</summary>
public abstract class Play
{
    protected Play(int scene, int seed = 1)
    {
        Game.Register();
        Load(scene, seed);
    }

    protected static void Load(int scene, int seed)
    {
        Time.timeScale = 1f;
        Random.InitState(seed);
        Game.Load(scene);
    }

    /// <summary>Runs the commands in turn; returns what the last one printed.</summary>
    protected static string Run(params string[] commands)
    {
        string output = null;
        foreach (string command in commands)
        {
            output = Commands.Run(command);
        }
        return output;
    }

    protected static GameObject At(string path) => Commands.Find(path);

    protected static string Text(string path) => At(path).GetComponent<TMP_Text>().text;

    protected static string State(string path) => At(path).GetComponent<Animator>().state;

    protected static string[] Hand() => Enumerable.Range(0, At("hand").transform.childCount).Select(i => At("hand").transform.GetChild(i).tag).ToArray();

    /// <summary>The card, or placeholder, in a lane or slot.</summary>
    protected static GameObject Card(string lane) => At(lane).transform.GetChild(0).gameObject;

    protected static TowerDetail Tower(string name) => At(name).GetComponent<TowerDetail>();
}
