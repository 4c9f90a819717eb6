/*
 * Seven UI flag names valued zero to six, so they are indices rather than combinable bits.
 */
namespace Cross.Android {
	
	public enum View {
		SYSTEM_UI_FLAG_VISIBLE,
		SYSTEM_UI_FLAG_LOW_PROFILE,
		SYSTEM_UI_FLAG_HIDE_NAVIGATION,
		SYSTEM_UI_FLAG_FULLSCREEN,
		SYSTEM_UI_FLAG_LAYOUT_STABLE,
		SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION,
		SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN,
	}
}
