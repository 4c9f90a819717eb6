/*
 * Extension methods on byte[] that decode encoded image bytes into a Texture2D.
 */
using UnityEngine;

namespace Cross
{
    /// <summary>
    /// Byte拡張クラス
    /// </summary>
    public static class ByteCustom
    {
        public static Texture2D ToTexture2D(this byte[] bytes)
        {
            return ToTexture2D(bytes, TextureFormat.ARGB32, FilterMode.Trilinear);
        }

        public static Texture2D ToTexture2D(this byte[] bytes, TextureFormat textureFormat, FilterMode filterMode)
        {
            if (bytes == null || bytes.Length <= 0) return null;
            // The 1x1 size is only a placeholder, because LoadImage resizes the texture to the
            // decoded image.
            var texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
            texture.LoadImage(bytes);
            texture.filterMode = filterMode;
            return texture;
        }
    }
}
