using UnityEngine;

public class UI_StoreMoney_Click : MonoBehaviour {
	private PlayerControls player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick()
	{
		Debug.Log("OnClick!");
		// Looked up once in Start; the click only forwards.
		player.gotoStoreMoney(false);
	}
}
