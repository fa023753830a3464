using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new install: no objects, new saved data and an empty save folder.
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        InsCommon.Ins = new InsCommon();
        InsNonGameData.Ins = new InsNonGameData();
        InsCommonAchievement.Ins = new InsCommonAchievement();
        InsTopObject.Ins = new InsTopObject();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
    }

    protected static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    // An object whose fields a scene sets before it wakes: built inactive, activated by the test.
    protected static T Inactive<T>(string name) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    // An object with children 0..count-1, each with a Text, as the scripts reach them by index;
    // under a parent it becomes that parent's next child.
    protected static GameObject WithChildren(string name, int count, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        for (int i = 0; i < count; i++)
        {
            GameObject child = new GameObject(name + "/" + i);
            child.AddComponent<Text>();
            child.transform.SetParent(go.transform);
        }
        return go;
    }
}
