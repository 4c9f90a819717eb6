/*
 * A serializable call to a method by name on a GameObject, sent through Unity's SendMessage with
 * an optional argument. The stored stringParam is used when Call is given no argument.
 */
using UnityEngine;
using System;

namespace Cross
{
    /// <summary>
    /// メソッドを呼ぶクラス
    /// </summary>
    [Serializable]
    public class CallMethod
    {
        public GameObject target;
        public string methodName;
        public string stringParam;

        public CallMethod() { }

        /// <summary>
        /// 引数をstring.Emptyにして呼ぶ
        /// </summary>
        /// <param name="target"></param>
        /// <param name="methodName"></param>
        public CallMethod(GameObject target, string methodName)
        {
            Set(target, methodName, string.Empty);
        }

        /// <summary>
        /// 引数を指定して呼ぶ
        /// </summary>
        /// <param name="target"></param>
        /// <param name="methodName"></param>
        /// <param name="stringParam"></param>
        public CallMethod(GameObject target, string methodName, string stringParam)
        {
            Set(target, methodName, stringParam);
        }

        private void Set(GameObject target, string methodName, string stringParam)
        {
            this.target = target;
            this.methodName = methodName;
            this.stringParam = stringParam;
        }

        public void Call()
        {
            Call(stringParam);
        }

        public void Call(string stringParam)
        {
            // The cast selects the object overload instead of calling this one again.
            Call((object)stringParam);
        }

        public void Call(object value)
        {
            // A missing target or method name makes the call do nothing, and DontRequireReceiver
            // avoids an error when no component has the method.
            if (target == null || string.IsNullOrEmpty(methodName)) return;
            target.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }
    }
}
