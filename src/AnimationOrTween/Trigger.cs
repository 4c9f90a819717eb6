/*
 * Names fourteen input triggers such as click, hover and press, valued from zero upward in order.
 */
using UnityEngine;

namespace AnimationOrTween {
	public enum Trigger {
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
