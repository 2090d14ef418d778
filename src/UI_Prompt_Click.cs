/*
 * Prompt dialog button: every click hides UI_Prompt, and the yes variant then calls RatingShow on
 * the player.
 */
using UnityEngine;

public class UI_Prompt_Click : MonoBehaviour {

	private PlayerControls player;
	
	public bool isYes = false;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	}
	
	void OnClick()
	{
		NGUITools.SetActive(player.UI_Prompt, false);
		
		if(isYes)
		{
			player.RatingShow();
		}
	}
}
