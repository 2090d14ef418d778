using UnityEngine;

/// <summary>
/// Language selection screen -- should be attached to a UIPopupList.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	/// <summary>
	/// Subscribe to the OnLocalize notification.
	/// </summary>

	void Start ()
	{
		mList = GetComponent<UIPopupList>();
		// The callback is wired only after the list is filled and its selection set.
		UpdateList();
		mList.eventReceiver = gameObject;
		mList.functionName = "OnLanguageSelection";
	}

	/// <summary>
	/// Generate the list of languages.
	/// </summary>

	void UpdateList ()
	{
		if (Localization.instance != null && Localization.instance.languages != null)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
			{
				TextAsset asset = Localization.instance.languages[i];
				// Null entries are skipped, so list positions may not match language indices.
				if (asset != null) mList.items.Add(asset.name);
			}

			mList.selection = Localization.instance.currentLanguage;
		}
	}

	/// <summary>
	/// Language selection callback.
	/// </summary>

	void OnLanguageSelection (string language)
	{
		// Without a Localization instance the choice is ignored.
		if (Localization.instance != null) Localization.instance.currentLanguage = language;
	}
}
