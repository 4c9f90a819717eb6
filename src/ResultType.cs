/// <summary>
/// Stage outcome: success, or failure by time, by balls, or by a trap glass.
/// </summary>
public enum ResultType
{
	Success,
	Failure_TimeLemitOver,
	Failure_NotEnoughBall,
	Failure_TrapGlassInBall,
}
