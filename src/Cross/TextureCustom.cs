using UnityEngine;

namespace Cross
{	/// <summary>
	/// Texture拡張メソッド
	/// </summary>
	public static class TextureCustom
	{
		/// <summary>
		/// TextAssetをテクスチャに変換す
		/// </summary>
		/// <param name="textAsset">TextAssetのオブジェクト</param>
		/// <param name="filterMode">拡縮アルゴリズム/param>
		/// <returns>変換されたTextureオブジェクト</returns>
		public static Texture2D ToTexture2D(this TextAsset textAsset, FilterMode filterMode) {
			// A null asset returns null rather than throwing, so callers must check the result.
			if (textAsset == null) {
				return null;
			}
			return BytesToTexture2D(textAsset.bytes, filterMode);
		}
		
		/// <summary>
		/// TextAssetをテクスチャに変換す
		/// </summary>
		/// <param name="textAsset">TextAssetのオブジェクト</param>
		/// <param name="textureFormat">フォーマット形式</param>
		/// <param name="filterMode">拡縮アルゴリズム/param>
		/// <returns>変換されたTextureオブジェクト</returns>
		public static Texture2D ToTexture2D(this TextAsset textAsset, TextureFormat textureFormat, FilterMode filterMode) {
			if (textAsset == null) {
				return null;
			}
			return BytesToTexture2D(textAsset.bytes, textureFormat, filterMode);
		}
		
		/// <summary>
		/// TextAssetをテクスチャに変換す
		/// </summary>
		/// <param name="textAsset">TextAssetのオブジェクト</param>
		/// <param name="filterMode">拡縮アルゴリズム/param>
		/// <returns>変換されたTextureオブジェクト</returns>
		public static Texture2D TextAssetToTexture2D(TextAsset textAsset, FilterMode filterMode) {
			if (textAsset == null) {
				return null;
			}
			return BytesToTexture2D(textAsset.bytes, filterMode);
		}
		
		/// <summary>
		/// TextAssetをテクスチャに変換す
		/// </summary>
		/// <param name="textAsset">TextAssetのオブジェクト</param>
		/// <param name="filterMode">拡縮アルゴリズム/param>
		/// <returns>変換されたTextureオブジェクト</returns>
		public static Texture2D BytesToTexture2D(TextAsset textAsset, FilterMode filterMode) {
			if (textAsset == null) {
				return null;
			}
			// Despite its name, this takes a TextAsset and works the same as TextAssetToTexture2D.
			return BytesToTexture2D(textAsset.bytes, filterMode);
		}
		
		/// <summary>
		/// バイトデータをテクスチャに変換す
		/// </summary>
		/// <param name="bytes">バイトデータ</param>
		/// <param name="filterMode">拡縮アルゴリズム/param>
		/// <returns>変換されたTextureオブジェクト</returns>
		public static Texture2D BytesToTexture2D(byte[] bytes, FilterMode filterMode) {
			// Defaults to RGBA32 when no format is given.
			return BytesToTexture2D(bytes, TextureFormat.RGBA32, filterMode);
		}
		
		/// <summary>
		/// バイトデータをテクスチャに変換す
		/// </summary>
		/// <param name="bytes">バイトデータ</param>
		/// <param name="textureFormat">フォーマット形式</param>
		/// <param name="filterMode">拡縮アルゴリズム/param>
		/// <returns>変換されたTextureオブジェクト</returns>
		public static Texture2D BytesToTexture2D(byte[] bytes, TextureFormat textureFormat, FilterMode filterMode) {
			if (bytes == null || bytes.Length <= 0) {
				return null;
			}
			// The 1x1 size is only a placeholder; LoadImage resizes the texture to the decoded
			// image. Mipmaps are off.
			var texture = new Texture2D(1, 1, textureFormat, false);
			// The result of LoadImage is ignored, so bytes that are not PNG or JPG still return a
			// texture rather than null.
			texture.LoadImage(bytes);
			texture.filterMode = filterMode;
			return texture;
		}
		
	}
}
