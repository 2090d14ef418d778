using UnityEngine;

public class UI_Pause_Click : MonoBehaviour {

	private PlayerControls player;
	
	public bool isStar;
	
	//for UI_Prompt
	public bool isPause = true;
	
	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick()
	{
		if(isPause)
		{
			// Pause clicks are ignored until UI_GAME_321_starttimer reaches 3.
			if(player.UI_GAME_321_starttimer < 3)
			{
				return;
			}
			player.gotoPause(false);
			
			if(isStar)
			{
				NGUITools.SetActive(player.UI_Prompt, true);
			}
		}
		else
		{
			// With isPause off the button only opens the prompt.
			NGUITools.SetActive(player.UI_Prompt, true);
		}
	}
}
