/// <summary>
/// Kinds of grass targets, from normal to trap, plus obstacles.
/// </summary>
public enum GimicType{
	normalGrass,//こちらは通常時の草
	hardGrass,//硬い草
	veryHardGrass,//マジ硬い草（黄色）
	trapGrass,//放つと爆発する草
	Obstacles,//障害物
}
