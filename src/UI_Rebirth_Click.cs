/*
 * Dead-screen button: enabling shows only the deadpic sprite at index player_id, and clicking
 * calls ReBirth.
 */
using UnityEngine;

public class UI_Rebirth_Click : MonoBehaviour {
	public UISprite[] deadpic;
	private PlayerControls player;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
		for(int i=0;i<deadpic.Length;i++)
		{
			deadpic[i].enabled = false;
		}
		deadpic[player.player_id].enabled = true;
	}

	void Update () {
	}
	
	void OnClick()
	{
		Debug.Log("OnClick!");
		player.ReBirth();
	}
}
