/*
 * Persistent singleton that only exposes Finish, which quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Cross.Android
{
    /// <summary>
    /// 基本処理ハンドラ
    /// </summary>
    public class AndroidManager : SingletonDontDestroy<AndroidManager>
    {
        // AndroidMenu.aarに引数としてGameObjectを受け取れないのでSendMessage("Finish")で取得して処理をさせる
        void Finish()
        {
            Application.Quit();
        }
    }
}
