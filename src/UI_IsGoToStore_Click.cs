/*
 * Confirmation button: the yes variant opens the store via gotoStoreHamber, the other hides
 * UI_ISGOTOSTORE.
 */
using UnityEngine;

public class UI_IsGoToStore_Click : MonoBehaviour {

	private PlayerControls player;
	public bool isYes = false;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	}
	
	void OnClick()
	{
		if(isYes)
		{
			player.gotoStoreHamber(false);
		}
		else
		{
			NGUITools.SetActive(player.UI_ISGOTOSTORE, false);
		}
	}
}
