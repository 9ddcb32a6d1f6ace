// Stand-in for DOTween (DG.Tweening), which no registry here serves: only the tween the game's scripts
// make, Transform.DOMoveY with SetLoops, moving the transform for real each frame with linear easing.
// As DOTween does, the tweens run from one hidden object that survives scene loads.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Yoyo }

    public class Tweener
    {
        internal Transform target;
        internal float from, to, duration, elapsed;
        internal int loops = 1;
        internal bool yoyo;

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            yoyo = loopType == LoopType.Yoyo;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            if (DOTweenComponent.instance == null)
            {
                var g = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(g);
                DOTweenComponent.instance = g.AddComponent<DOTweenComponent>();
            }
            var t = new Tweener { target = target, from = target.position.y, to = endValue, duration = duration };
            DOTweenComponent.instance.tweens.Add(t);
            return t;
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        internal static DOTweenComponent instance;
        internal List<Tweener> tweens = new List<Tweener>();

        void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.target == null) { tweens.Remove(t); continue; }
                t.elapsed += Time.deltaTime;
                int loop = (int)(t.elapsed / t.duration);
                float k = t.elapsed / t.duration - loop;
                if (t.loops >= 0 && loop >= t.loops) { tweens.Remove(t); loop = t.loops - 1; k = 1; }
                if (t.yoyo && loop % 2 == 1) k = 1 - k;
                var p = t.target.position;
                t.target.position = new Vector3(p.x, t.from + (t.to - t.from) * k, p.z);
            }
        }
    }
}
