using UnityEngine;

public class UI_Mainmenu_Click : MonoBehaviour {
	private PlayerControls player;
	// Use this for initialization
	void Start () {
		// Looked up once in Start rather than on each enable.
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick()
	{
		Debug.Log("OnClick!");
		player.gotoMainMenu(false);
	}
}
