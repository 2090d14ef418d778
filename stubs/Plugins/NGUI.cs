// Stand-in for the NGUI user-interface kit: widgets, the image button, the popup list, the
// localization, the button colour and its tween, and NGUITools.SetActive. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName = "";
}

public class UIPanel : MonoBehaviour {
}

public class UIImageButton : MonoBehaviour {
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	public void OnHover(bool isOver) {
		if (target != null)
			target.spriteName = isOver ? hoverSprite : normalSprite;
	}
}

public static class NGUITools {
	/// <summary>Shows or hides go and all its children.</summary>
	public static void SetActive(GameObject go, bool state) {
		if (state) {
			foreach (Transform child in go.transform)
				SetActive(child.gameObject, true);
			go.SetActive(true);
		} else {
			go.SetActive(false);
			foreach (Transform child in go.transform)
				SetActive(child.gameObject, false);
		}
	}
}

public class UIPopupList : MonoBehaviour {
	public List<string> items = new List<string>();
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	string mSelection;

	/// <summary>Setting it sends functionName with the new value to eventReceiver.</summary>
	public string selection {
		get { return mSelection; }
		set {
			mSelection = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, value);
		}
	}
}

public class Localization : MonoBehaviour {
	static Localization mInstance;
	public TextAsset[] languages;
	string mLanguage;

	public static Localization instance { get { return mInstance; } }

	void Awake() {
		mInstance = this;
	}

	/// <summary>The language picked, the first one until then; a name not among languages changes nothing.</summary>
	public string currentLanguage {
		get {
			if (mLanguage == null && languages != null && languages.Length > 0)
				mLanguage = languages[0].name;
			return mLanguage;
		}
		set {
			if (languages != null)
				foreach (TextAsset asset in languages)
					if (asset != null && asset.name == value)
						mLanguage = value;
		}
	}
}

public class UIButtonColor : MonoBehaviour {
	public GameObject tweenTarget;
	public Color defaultColor;
	protected bool mInitDone;

	void Awake() {
		if (!mInitDone)
			Init();
	}

	/// <summary>Targets its own object unless told otherwise and keeps the target widget's colour.</summary>
	protected void Init() {
		mInitDone = true;
		if (tweenTarget == null)
			tweenTarget = gameObject;
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		defaultColor = widget != null ? widget.color : new Color(1, 1, 1, 1);
	}

	protected virtual void OnEnable() {
		if (mInitDone)
			TweenColor.Begin(tweenTarget, 0, defaultColor);
	}
}

/// <summary>Moves the colour of the widget on its object to a colour over a duration.</summary>
public class TweenColor : MonoBehaviour {
	Color from, to, mColor;
	float duration, elapsed;

	public Color color {
		get {
			UIWidget widget = GetComponent<UIWidget>();
			return widget != null ? widget.color : mColor;
		}
		set {
			mColor = value;
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null)
				widget.color = value;
		}
	}

	public static TweenColor Begin(GameObject go, float duration, Color color) {
		TweenColor tween = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		tween.from = tween.color;
		tween.to = color;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		if (duration <= 0)
			tween.Update();
		return tween;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float f = duration > 0 ? Math.Min(1, elapsed / duration) : 1;
		color = new Color(from.r + (to.r - from.r) * f, from.g + (to.g - from.g) * f, from.b + (to.b - from.b) * f, from.a + (to.a - from.a) * f);
		if (f >= 1)
			enabled = false;
	}
}
