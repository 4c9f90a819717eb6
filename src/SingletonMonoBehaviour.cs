/*
 * Generic base that gives a MonoBehaviour subclass one shared instance, found lazily by a scene
 * search and kept across scene loads.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

    /// <summary>
    /// インスタンスを保持している自クラス
    /// </summary>
    static T instance;

    /// <summary>
    /// inatance に値を代入しない場合のエラー表記
    /// </summary>
    public static T Instance {
        get {
            if (instance == null) {
                // The search runs only while the cached reference is null, and that includes the
                // case where the cached object has been destroyed.
                instance = (T)FindObjectOfType(typeof(T));

                if (instance == null) {
                    Debug.LogError(typeof(T) + "is nothing");
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// Awakeメソッド
    /// </summary>
    void Awake() {
        // 存在していたら自分を消去
        if (this != Instance) {
            // A duplicate destroys its whole GameObject, not just this component.
            Destroy(this.gameObject);
            return;
        }
        // 存在しなかったら DontDestroy に登録
        DontDestroyOnLoad(this.gameObject);
    }
}
