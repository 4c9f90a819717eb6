using UnityEngine;

namespace Cross
{
    /// <summary>
    /// GameObject拡張メソッド
    /// </summary>
    public static class GameObjectCustom
    {
        public static void Destroy(GameObject gameObject)
        {
            if (gameObject == null) return;
            Object.Destroy(gameObject);
        }
    }
}
