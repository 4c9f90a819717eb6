using UnityEngine;

namespace Cross.Android
{
    /// <summary>
    /// ダイアログ表示
    /// サーバーから取得したダイアログ情報をゲーム内に表示する
    /// </summary>
    public class ServerDataDialogNormal : ServerDataDialogBase { }
}
