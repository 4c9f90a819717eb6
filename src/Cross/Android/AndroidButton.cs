/*
 * Abstract Android-only trigger that runs Execute when its key is pressed or ForceExecute has been
 * called, then ignores further triggers for Span seconds; resuming the app clears that cooldown.
 */
using UnityEngine;

namespace Cross.Android
{
    public abstract class AndroidButton : MonoBehaviour
    {
        public const float Span = 1f;

        public KeyCode keyCode;

        float span;
        bool execute;

        /// <summary>
        /// ここで継承先で実行させたい内容
        /// </summary>
        protected abstract void Execute();

        public void ForceExecute()
        {
            this.execute = true;
        }

        protected virtual void OnApplicationPause(bool pause)
        {
            // イベントをpauseに移行した時点
            // !pause ==> on
            if (pause)
                return;

            // 起動した時に実行 ==> Startとは限らない
            span = 0f;
        }

        protected virtual void LateUpdate()
        {
            // Android実機でなければ
            if (Application.platform != RuntimePlatform.Android)
                return;

            if (0f < span)
                span -= Time.deltaTime;

            // With Span 1, a key press within one second of the last Execute is lost rather than
            // queued. A ForceExecute request, however, stays pending until the cooldown ends.
            if (span <= 0f)
            {
                if (execute || Input.GetKeyDown(keyCode))
                {
                    execute = false;
                    span = Span;

                    Execute();
                }
            }
        }
    }
}
