/*
 * Button that calls StartSpeed1 on the tagged Player's PlayerControls when clicked, logging the
 * click.
 */
using UnityEngine;

public class UI_StartSpeed1_Click : MonoBehaviour {

	private PlayerControls player;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	}
	
	void Update () {
	}
	
	void OnClick()
	{
		Debug.Log("OnClick!");
		player.StartSpeed1();
	}
}
