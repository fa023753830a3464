// Stand-in only, not part of Unity: the player loop that Unity's player runs and the scripts never
// call. The start and the tests drive the game with it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static double time;
        internal static int frameCount;

        // One frame: scene loads, pending Starts, Updates, then the coroutines that are due.
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            SceneManager.advance();
            foreach (MonoBehaviour b in behaviours().Where(b => !b.started))
            {
                if (b.running)
                {
                    b.started = true;
                    b.send("Start", null);
                }
            }
            foreach (MonoBehaviour b in behaviours().Where(b => b.started))
            {
                if (b.running)
                {
                    b.send("Update", null);
                }
            }
            foreach (MonoBehaviour b in behaviours().Where(b => b.gameObject.activeInHierarchy))
            {
                foreach (MonoBehaviour.Coroutine c in b.coroutines.Where(c => c.frame < frameCount && c.resumeAt <= time).ToList())
                {
                    if (b.coroutines.Contains(c))
                    {
                        b.step(c);
                    }
                }
            }
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours())
            {
                b.send("OnApplicationQuit", null);
            }
        }

        // Every object gone, time scale 1, prefs cleared, scene 0, and the SDK stand-ins as new.
        public static void Reset()
        {
            GameObject.all.ForEach(go => go.gone = true);
            GameObject.all.Clear();
            SceneManager.loading.Clear();
            SceneManager.activeScene = 0;
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1;
            Time.deltaTime = 0;
            time = 0;
            frameCount = 0;
            Social.Active = null;
            GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
            GoogleMobileAds.Api.InterstitialAd.Reset();
            Advertisements.Advertisement.Reset();
            GooglePlayGames.PlayGamesPlatform.Reset();
            AppsFlyer.Reset();
            AudioController.Reset();
            DG.Tweening.DOTweenAnimation.Reset();
        }

        static List<MonoBehaviour> behaviours()
        {
            return GameObject.all.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }
    }
}
