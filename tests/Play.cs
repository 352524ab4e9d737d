/*
 * Base for the test classes. Each test starts in an empty scene named Test, and Add and Run build
 * objects and advance the engine in whole 60 Hz frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play {
    protected Play() {
        SceneManager.LoadScene("Test");
    }

    protected static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new() {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        return obj.AddComponent<T>();
    }

    protected static void Run(float seconds) {
        // Rounds to whole frames: 0.25 s is 15 steps and 0.1 s is 6.
        for (int i = 0; i < System.Math.Round(seconds * 60); i++) {
            Engine.Step(1f / 60);
        }
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static void AssertLoadsAfter(float seconds, string scene) {
        // Allows 0.1 s either side of the expected moment.
        Run(seconds - 0.1f);
        Assert.Equal("Test", Scene);
        Run(0.2f);
        Assert.Equal(scene, Scene);
    }
}
