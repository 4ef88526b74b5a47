/*
 * Base class for screens. Start calls findTransform, where a subclass builds its buttons, and
 * commonClickButtonDelegateSet makes a button report to this logic. Each BaseButton then calls the
 * virtual touch, tap, leave and drag hooks, which do nothing by default, so a screen overrides
 * only those it needs.
 */
using UnityEngine;

/// <summary>
/// A screen whose buttons report to it; findTransform runs when the screen starts.
/// </summary>
public abstract class BaseUILogic : MonoBehaviour {
	void Start () {
		findTransform ();
	}

	public virtual void findTransform () {}

	public virtual bool commonTouchButton (BaseButton obj) {
		return true;
	}

	public virtual void commonTapButton (BaseButton obj) {}

	public virtual void commonLeaveButton (BaseButton obj) {}

	public virtual void commonDragButton (BaseButton obj) {}

	/// <summary>The button shrinks a little while pressed and grows back on release.</summary>
	public void commonCubeButtonAnimationSet (BaseButton button) {
		// A button without an Animation gets one here, so the two clips always have somewhere to
		// go.
		Animation buttonAnimation = button.animation;
		if (buttonAnimation == null) {
			buttonAnimation = button.gameObject.AddComponent<Animation> ();
		}
		Vector3 scale = button.transform.localScale;
		// Both curves take 0.1 s, starting from the scale the button has now. For example, a scale
		// of 2 eases to 1.8 on press, and unPress runs from 1.8 back to 2. This method only stores
		// the clips under the button's press and unPress names; playing them is left to callers.
		AnimationClip press = new AnimationClip ();
		press.SetCurve ("", typeof(Transform), "localScale.x", Func.getDirCurve (0.1f, scale.x, scale.x * 0.9f));
		press.SetCurve ("", typeof(Transform), "localScale.y", Func.getDirCurve (0.1f, scale.y, scale.y * 0.9f));
		buttonAnimation.AddClip (press, button.pressAnimationStr);
		AnimationClip unPress = new AnimationClip ();
		unPress.SetCurve ("", typeof(Transform), "localScale.x", Func.getDirCurve (0.1f, scale.x * 0.9f, scale.x));
		unPress.SetCurve ("", typeof(Transform), "localScale.y", Func.getDirCurve (0.1f, scale.y * 0.9f, scale.y));
		buttonAnimation.AddClip (unPress, button.unPressAnimationStr);
	}

	/// <summary>
	/// After this the button's Update sends its touch, tap, leave and drag calls here; without it
	/// the button returns early every frame.
	/// </summary>
	public void commonClickButtonDelegateSet (BaseButton button) {
		button.logic = this;
	}
}
