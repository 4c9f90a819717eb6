/*
 * Holds rating sprites; stage select indexes rateImages by each stage's best rate.
 */
using UnityEngine;

public class RateSpriteDirectionary : SingletonDontDestroy<RateSpriteDirectionary> {

	public Sprite[] rateImages;//画像
	public Sprite[] rateTextImages;//文字列
}
