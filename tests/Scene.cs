using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene at time 0, with no stored prefs and repeatable draws.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Loop.Reset();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.seed = 1;
    }

    protected static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    // An object with a collider and that tag, as a contact's other side.
    protected static Collider Tagged(string tag)
    {
        GameObject thing = new GameObject(tag) { tag = tag };
        return thing.AddComponent<Collider>();
    }
}
