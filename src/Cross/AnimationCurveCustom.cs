/*
 * Plays an AnimationCurve over time. Each frame it passes the curve value to an update callback,
 * and once elapsed time reaches finish.x it passes the fixed end value finish.y to a finish
 * callback. A null DeltaTime means nothing is playing.
 */
using UnityEngine;
using System;

namespace Cross
{
    public class AnimationCurveCustom : MonoBehaviour
    {
        [SerializeField]
        protected AnimationCurve animationCurve;
        [SerializeField]
        protected Vector2 finish = Vector2.zero; // x : 終了時間 y : 終了の際の値

        public float? DeltaTime { get; private set; }

        // 動いてる時に呼ばれる
        private Action<float> updateEvent;
        // 終了時に呼ばれる
        private Action<float> finishEvent;

        public virtual void Play(Action<float> update, Action<float> finish)
        {
            DeltaTime = 0;
            updateEvent = update;
            finishEvent = finish;
            // Reports the start value at once, so update must not be null here.
            updateEvent(animationCurve.Evaluate(0));
        }

        protected virtual void Update()
        {
            if (DeltaTime == null || animationCurve == null) return;

            DeltaTime += Time.deltaTime;

            var time = DeltaTime.Value;
            if (updateEvent != null) updateEvent(animationCurve.Evaluate(time));

            // With finish.x = 1 and 0.4 s frames, update receives Evaluate(0.4), Evaluate(0.8) and
            // Evaluate(1.2); playback then stops and finish receives finish.y.
            if (DeltaTime >= finish.x) DeltaTime = null;
            if (DeltaTime == null && finishEvent != null) finishEvent(finish.y);
        }
    }
}
