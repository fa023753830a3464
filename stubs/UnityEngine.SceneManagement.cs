// Stand-in for Unity's scene loading and social platform (UnityEngine.SceneManagement,
// UnityEngine.SocialPlatforms), not Unity. There are no scene files: loading a scene destroys every
// root object not kept by DontDestroyOnLoad, and nothing new appears.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int sceneBuildIndex;

        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static int activeScene;
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = activeScene };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            activeScene = sceneBuildIndex;
            foreach (GameObject go in GameObject.all.Where(go => go.transform.parent == null && !go.kept).ToList())
            {
                go.destroy();
            }
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation operation = new AsyncOperation { sceneBuildIndex = sceneBuildIndex };
            loading.Add(operation);
            return operation;
        }

        // Called once a frame: a load reaches 0.9 on the frame after it was asked for and waits
        // there until its activation is allowed.
        internal static void advance()
        {
            foreach (AsyncOperation operation in loading.ToList())
            {
                if (operation.progress < 0.9f)
                {
                    operation.progress = 0.9f;
                }
                else if (operation.allowSceneActivation)
                {
                    LoadScene(operation.sceneBuildIndex);
                    operation.progress = 1;
                    operation.isDone = true;
                    loading.Remove(operation);
                }
            }
        }
    }
}
