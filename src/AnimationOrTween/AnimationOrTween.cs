using UnityEngine;

namespace AnimationOrTween {
	/// <summary>
	/// Chooses which input event starts an animation or tween; the True and False variants play
	/// forward on a single state, while the plain ones play forward on enter and reverse on leave.
	/// </summary>
	public enum Trigger
	{
		/// <summary>
		/// Play the animation forward when clicked.
		/// </summary>
    
		OnClick,

		/// <summary>
		/// Play the tween forward every time the cursor hovers over the collider, and in reverse when it stops.
		/// </summary>

		OnHover,

		/// <summary>
		/// Play the animation forward when the collider is pressed, and in reverse when is released.
		/// </summary>

		OnPress,

		/// <summary>
		/// Play the animation forward when hovering over.
		/// </summary>

		OnHoverTrue,

		/// <summary>
		/// Play the animation forward when no longer hovering over.
		/// </summary>

		OnHoverFalse,

		/// <summary>
		/// Play the animation forward while the item is being pressed on, and in reverse when it's released.
		/// </summary>

		OnPressTrue,

		/// <summary>
		/// Play the animation forward while the item is not being pressed on, and in reverse when it is.
		/// </summary>

		OnPressFalse,

		/// <summary>
		/// Play the animation forward when activated, and in reverse when deactivated.
		/// </summary>

		OnActivate,

		/// <summary>
		/// Play the animation forward when activated.
		/// </summary>

		OnActivateTrue,

		/// <summary>
		/// Play the animation forward when deactivated.
		/// </summary>

		OnActivateFalse,

		/// <summary>
		/// Comparable to OnClick() in that double-clicking the object will result in the animation.
		/// </summary>

		OnDoubleClick,

		/// <summary>
		/// Play the animation forward when the specified item is selected, and in reverse when deselected.
		/// </summary>

		OnSelect,

		/// <summary>
		/// Play the animation forward when selected, and in reverse when deselected.
		/// </summary>

		OnSelectTrue,

		/// <summary>
		/// Play the animation forward when deselected, and in reverse when selected.
		/// </summary>

		OnSelectFalse,
	}

	/// <summary>
	/// Enable or disable the animation on click.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do not change the current enabled state of the animation.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enabled the animation and play it.
		/// </summary>

		EnableThenPlay,
	}

	/// <summary>
	/// Disable the script itself on completion.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Do not disable the script.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the script after the animation is played in the reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Disable the script after the animation finishes playing in the forward direction.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// Animation direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse animation.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Either play the animation forward or reverse depending on which direction it's currently not playing.
		/// </summary>

		Toggle = 0,		
		/// <summary>
		/// Forward animation.
		/// </summary>

		Forward = 1,
	}
}
