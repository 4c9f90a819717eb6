/*
 * Scriptable asset holding a list of Unity objects, with a lookup that returns the first Texture2D
 * whose name matches.
 */
using System.Collections.Generic;

namespace Cross.ScriptableObject
{
    public class ObjectPool: UnityEngine.ScriptableObject
    {
        public List<UnityEngine.Object> asset = null;

        public UnityEngine.Texture2D GetTexture2D(string name)
        {
            // asset must be assigned; null entries are skipped, and an object with a matching name
            // but another type is ignored.
            for (var i = 0; i < asset.Count; i++)
            {
                if (asset[i] == null) continue;
                if (asset[i].name == name && asset[i] is UnityEngine.Texture2D) return asset[i] as UnityEngine.Texture2D;
            }
            return null;
        }
    }
}
