// Stand-in for DOTween's DOTweenAnimation component (DG.Tweening), not DOTween: nothing moves,
// each tween only keeps whether it plays.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        static readonly List<DOTweenAnimation> all = new List<DOTweenAnimation>();

        public string id;

        public bool isPlaying { get; private set; }

        public DOTweenAnimation()
        {
            all.Add(this);
        }

        internal static void Reset()
        {
            all.Clear();
        }

        public void DOPlay()
        {
            isPlaying = true;
        }

        public void DOPause()
        {
            isPlaying = false;
        }

        public void DORewind()
        {
            isPlaying = false;
        }

        public void DOPlayById(string id)
        {
            foreach (DOTweenAnimation t in all)
            {
                if (t.id == id && t.gameObject == gameObject)
                {
                    t.isPlaying = true;
                }
            }
        }

        public void DOPauseAllById(string id)
        {
            foreach (DOTweenAnimation t in all)
            {
                if (t.id == id)
                {
                    t.isPlaying = false;
                }
            }
        }
    }
}
