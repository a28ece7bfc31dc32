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
        ApplicationModel.finish = false;
        Checkpoint.scoreAtLastPoint = 0;
        Run(lines);
    }

    // The garage overview after the first launch's settings view is closed.
    public static void Garage(params string[] lines)
    {
        Fresh("load MainMenu", "frames 100", "send Camera zoomoutbike", "frames 100");
        Run(lines);
    }

    // The bike view, its bars full.
    public static void BikeView(params string[] lines)
    {
        Garage("click bikelogo", "frames 100");
        Run(lines);
    }

    // The world view, reached through the tutorial's steps.
    public static void Map(params string[] lines)
    {
        Garage("click bikelogo", "frames 40", "send Camera zoomoutbike", "frames 40", "click playlogo", "frames 100");
        Run(lines);
    }

    // A race on that world's scene and track, bike 1 chosen in the garage.
    public static void Race(string scene, int track, params string[] lines)
    {
        Fresh("load MainMenu", "frames 1", "set ApplicationModel.Seen " + scene, "set ApplicationModel.Trackno " + track, "load " + scene, "frames 1");
        Run(lines);
    }

    public static T Get<T>(string name) => Game.Object(name).GetComponent<T>();

    public static bool Active(string name) => Game.Object(name).activeInHierarchy;

    public static FlythroughCameraController Camera => Get<FlythroughCameraController>("Camera");
}
