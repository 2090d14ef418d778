/*
 * Button that asks the tagged Player's PlayerControls to go back when clicked.
 */
using UnityEngine;

public class UI_Back_Click : MonoBehaviour {

	private PlayerControls player;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	}

	void Update () {
	}
	
	void OnClick()
	{
		Debug.Log("back OnClick!");
		player.gotoBack();
	}
}
