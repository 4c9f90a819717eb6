/// <summary>
/// Callbacks an object implements to receive hover, touch and release events.
/// </summary>
public interface ICameraEvent
{
	void OnHover();
	void OnRelease();
	void OnTouch();
}
