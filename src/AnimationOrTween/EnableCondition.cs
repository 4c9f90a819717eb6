/*
 * Three enable conditions with explicit values zero to two.
 */
namespace AnimationOrTween {
	public enum EnableCondition {
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
