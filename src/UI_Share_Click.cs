/*
 * Button that opens UI_Prompt when isStar is set, otherwise calls share on the player with
 * isGetHambers.
 */
using UnityEngine;

public class UI_Share_Click : MonoBehaviour {
	
	private PlayerControls player;
	
	public bool isGetHambers = false;
	
	public bool isStar = false;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	}
	
	void OnClick()
	{
		if(isStar)
		{
			NGUITools.SetActive(player.UI_Prompt, true);
		}
		else
		{
			player.share(isGetHambers);
		}
	}
}
