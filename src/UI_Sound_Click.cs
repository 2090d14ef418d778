/*
 * Sound toggle that keeps its state in the PlayerPrefs key soundon (1 on, default 1), swaps the
 * UIImageButton sprites to match, and after each click saves the value and calls checkSoundOn.
 */
using UnityEngine;

public class UI_Sound_Click : MonoBehaviour 
{
	private PlayerControls player;
	
	private bool soundon = true;
	
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
		
		soundon = PlayerPrefs.GetInt("soundon", 1)==1;
		
		UIImageButton uib = gameObject.GetComponent<UIImageButton>();
		
		uib.normalSprite = 	soundon ? "soundno" : "soundoff";
		uib.hoverSprite = 	soundon ? "soundno" : "soundoff";
		// The pressed sprite shows the opposite state, previewing what the click will switch to.
		uib.pressedSprite = soundon ? "soundoff" : "soundno";
		
		uib.OnHover(true);
	}
	
	void OnClick()
	{
		soundon = !soundon;
		
		UIImageButton uib = gameObject.GetComponent<UIImageButton>();
		
		uib.normalSprite = 	soundon ? "soundno" : "soundoff";
		uib.hoverSprite = 	soundon ? "soundno" : "soundoff";
		uib.pressedSprite = soundon ? "soundoff" : "soundno";
		
		uib.OnHover(true);
		
		PlayerPrefs.SetInt("soundon", soundon==true ? 1 : 0);
		
		player.checkSoundOn();
	}
}
