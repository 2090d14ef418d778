using UnityEngine;

public class UI_StoreHamber_Click : MonoBehaviour {
	private PlayerControls player;
	
	public bool isQuit = false;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Quit buttons end the application whatever Android_isQuataNex holds; others open the
		// burger store.
		if(isQuit)
		{
			if(player.Android_isQuataNex)
			{
			}
			
			Application.Quit();
		}
		else
		{
			Debug.Log("OnClick!");
			player.gotoStoreHamber(false);	
		}
	}
}
