/*
 * Slides the street back along z at the player's speed each frame, but only while an unpaused game
 * runs past the start timer.
 */
using UnityEngine;

public class Platform321 : MonoBehaviour {
	void Update(){
		PlayerControls player = PlayerControls.player;
		if(player.UI_curState!=PlayerControls.UI_STATE_GAME || player.isPause || player.UI_GAME_321_starttimer<3)
			return;
		transform.position = transform.position-new Vector3(0,0,player.Speed*Time.deltaTime);
	}
}
