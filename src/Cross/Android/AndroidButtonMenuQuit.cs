/*
 * Opens a native menu from an inspector-edited list of items when the inherited trigger fires. The
 * list is padded to MenuCount entries, and the Open call is deferred to the end of the frame
 * through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Cross.Android
{
    /// <summary>
    /// Menuを開かせる
    /// FinishMessage(Method)
    /// Value
    /// Buttonに設定
    /// </summary>
    public class AndroidButtonMenuQuit : AndroidButton
    {
        #region FiledConst
        public const int MenuCount = 6;
        #endregion

        #region DefaultValue
        [SerializeField]
        List<AndroidMenu.Item> item = new List<AndroidMenu.Item>(MenuCount);
        #endregion

        void OnValidate()
        {
            if (item == null)
                item = new List<AndroidMenu.Item>(MenuCount);

            // アイテムが指定数足りなければ
            if (item.Count < MenuCount)
            {
                // Adds exactly MenuCount minus Count items: with 4 items, i runs 3 and 4, adding
                // two to reach 6; with none, i runs from -1 to 4, adding six.
                for (int i = item.Count - 1, len = MenuCount - 1; i < len; i++)
                    item.Add(new AndroidMenu.Item());
            }
        }

        protected override void Execute()
        {
            StartCoroutine(Thread(item.ToArray()));
        }

        IEnumerator Thread(params AndroidMenu.Item[] item)
        {
            // Finish（Show不可）
            if (item == null || item.Length <= 0)
                yield break;

            yield return new WaitForEndOfFrame();

            AndroidMenu.Open(item);
        }
    }
}
