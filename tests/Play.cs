// Plays the example's commands; tests share the engine's static state, so none run in parallel.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Game.Execute(line);
    }

    // A fresh install: nothing saved, statics as the game starts them.
    public static void Fresh(params string[] lines)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        ApplicationModel.back = 0;
        Run(lines);
    }

    public static T Get<T>(string name) => Game.Object(name).GetComponent<T>();
}
