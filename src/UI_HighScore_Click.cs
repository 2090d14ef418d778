/*
 * Button that opens the high-score screen through the tagged Player's PlayerControls.
 */
using UnityEngine;

public class UI_HighScore_Click : MonoBehaviour
{
	private PlayerControls player;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	}
	
	void OnClick()
	{
		player.gotoHighScore(false);
	}
}
