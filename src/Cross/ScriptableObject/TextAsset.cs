/*
 * Scriptable asset holding text assets. Its lookup turns the first one whose name matches into a
 * trilinear-filtered texture, or returns null when none matches.
 */
using System.Collections.Generic;

namespace Cross.ScriptableObject
{
    public class TextAsset : UnityEngine.ScriptableObject
    {
        public List<UnityEngine.TextAsset> asset = null;

        public UnityEngine.Texture2D GetTexture2D(string name)
        {
            // asset must be assigned; null entries are skipped.
            for (var i = 0; i < asset.Count; i++)
            {
                if (asset[i] == null) continue;
                if (asset[i].name == name)
                {
                    return asset[i].ToTexture2D(UnityEngine.FilterMode.Trilinear);
                }
            }
            return null;
        }
    }
}
