using UnityEngine;

/// <summary>
/// Simple button that changes its color when the mouse hovers over it or it gets pressed.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
	/// <summary>
	/// Enable on awake automatically.
	/// </summary>

	protected override void OnEnable ()
	{
		// A disabled button snaps to its dimmed color instead of running the normal enable.
		if (isEnabled)
		{
			base.OnEnable();
		}
		else
		{
			UpdateColor(false, true);
		}
	}

	/// <summary>
	/// Whether the button is currently interactable.
	/// </summary>

	public bool isEnabled
	{
		get
		{
			Collider c = collider;
			// A missing or disabled collider counts as not interactable.
			return c && c.enabled;
		}
		set
		{
			Collider c = collider;
			if (!c) return;

			if (c.enabled != value)
			{
				c.enabled = value;
				UpdateColor(value, false);
			}
		}
	}

	/// <summary>
	/// Update the button's color based on whether it's currently enabled or not.
	/// </summary>

	void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		if (tweenTarget)
		{
			if (!mInitDone) Init();
			Color c = defaultColor;

			if (!shouldBeEnabled)
			{
				// Disabled buttons show at 65% brightness, e.g. white becomes 0.65 grey; alpha is
				// unchanged.
				c.r *= 0.65f;
				c.g *= 0.65f;
				c.b *= 0.65f;
			}
			TweenColor tc = TweenColor.Begin(tweenTarget, 0.15f, c);
			// Immediate mode jumps straight to the color and stops the tween.
			if (immediate) { tc.color = c; tc.enabled = false; }
		}
	}
}
