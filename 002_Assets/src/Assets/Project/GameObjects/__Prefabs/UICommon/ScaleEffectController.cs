/*
 * Declares the scale axis, screen state and screen transition type enums.
 */
using UnityEngine;

public enum ScaleAxis {
	Horizontal,
}

public enum ScreenState {
	Open,
	InTransition,
	Closed,
	Expanded,
	Collapsed,
}

public enum ScreenTransitionType {
	None = -1,
	Open,
	Close,
	Collapse,
	Expand,
}
