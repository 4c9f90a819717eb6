/*
 * Three disable conditions valued -1, 0 and 1, with zero meaning no disabling.
 */
namespace AnimationOrTween {
	public enum DisableCondition {
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
