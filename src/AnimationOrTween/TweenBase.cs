using UnityEngine;
using AnimationOrTween;

namespace AnimationOrTween
{
	/// <summary>
	/// The trigger conditions describe what causes the animation to start.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Animation will play when OnClick() function will be called.
		/// </summary>

		OnClick = 0,

		/// <summary>
		/// Animation will play when OnHover() function will be called.
		/// </summary>

		OnHover = 1,

		/// <summary>
		/// Animation will play when OnPress() function will be called.
		/// </summary>

		OnPress = 2,

		/// <summary>
		/// Animation will play when OnHover() function will be called with true as a parameter.
		/// </summary>

		OnHoverTrue = 3,

		/// <summary>
		/// Animation will play when OnHover() function will be called with false as a parameter.
		/// </summary>

		OnHoverFalse = 4,

		/// <summary>
		/// Animation will play when OnPress() will be called with true as a parameter.
		/// </summary>

		OnPressTrue = 5,

		/// <summary>
		/// Animation will play when OnPress() will be called with false as a parameter.
		/// </summary>

		OnPressFalse = 6,

		/// <summary>
		/// Animation will play when OnActivate() function will be called.
		/// </summary>

		OnActivate = 7,

		/// <summary>
		/// Animation will play when OnActivate() function will be called with true as a parameter.
		/// </summary>

		OnActivateTrue = 8,
		
		/// <summary>
		/// Animation will play when OnActivate() function will be called with false as a parameter.
		/// </summary>

		OnActivateFalse = 9,
		
		/// <summary>
		/// Animation will play when OnDoubleClick() function will be called.
		/// </summary>

		OnDoubleClick = 10,
		
		/// <summary>
		/// Animation will play when OnSelect() function will be called.
		/// </summary>

		OnSelect = 11,
		
		/// <summary>
		/// Animation will play when OnSelect() function will be called with true as a parameter.
		/// </summary>

		OnSelectTrue = 12,
		
		/// <summary>
		/// Animation will play when OnSelect() function will be called with false as a parameter.
		/// </summary>

		OnSelectFalse = 13,
	}
}

namespace AnimationOrTween
{
	/// <summary>
	/// Play conditions describe what happens when the tweening component finishes its animation.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values are signed so they can act as a play direction: -1 backwards, 1 forwards, and
		/// 0 to toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Enable condition lets you enable a specific object and select if you want OnEnable function to be called on that object.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Disable condition lets you disable a specific object and select if you want OnDisable function to be called on that object.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction, so a finished tween disables only when its direction equals
		/// this value.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
