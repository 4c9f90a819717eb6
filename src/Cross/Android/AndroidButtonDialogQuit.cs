/*
 * Quit confirmation: Execute shows a Japanese or English alert. Its Yes button targets Positive,
 * which quits, and its No button targets Negative, which does nothing.
 */
using UnityEngine;

namespace Cross.Android
{
    /// <summary>
    /// 終了用の確認ダイアログ
    /// </summary>
    [ExecuteInEditMode]
    public class AndroidButtonDialogQuit : AndroidButton
    {
        #region FiledValue
        [SerializeField]
        AlertDialog.Paramater jp;

        [SerializeField]
        AlertDialog.Paramater us;
        #endregion

        void Start()
        {
            // Start runs past this check only in edit mode, since the class has ExecuteInEditMode.
            // There it rebuilds both parameter sets, overwriting the serialized values whenever
            // Start runs in the editor. In play mode the serialized values are used as they are.
            if (Application.isPlaying)
                return;

            this.jp = new AlertDialog.Paramater(R.drawable.ic_dialog_alert
                , "確認"
                , "アプリを終了しますか？"
                , new AlertDialog.Paramater.Button("はい", gameObject, "Positive", string.Empty)
                , null
                , new AlertDialog.Paramater.Button("いいえ", gameObject, "Negative", string.Empty)
                );
            this.us = new AlertDialog.Paramater(R.drawable.ic_dialog_alert
            , "Check"
            , "App Exit?"
            , new AlertDialog.Paramater.Button("Yes", gameObject, "Positive", string.Empty)
            , null
            , new AlertDialog.Paramater.Button("No", gameObject, "Negative", string.Empty)
            );
        }

        protected override void Execute()
        {
            if (UserData.CountryCode.ToLower() == "jp")
                AlertDialog.Show(jp);
            else
                AlertDialog.Show(us);
        }

        void Positive()
        {
            Application.Quit();
        }

        void Negative() { }
    }
}
