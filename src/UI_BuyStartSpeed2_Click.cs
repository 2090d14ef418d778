/*
 * Shop button for Daoju_startspeed2 items priced at Daoju_buyhambers[2]; a click buys one only
 * when fewer than 99 are owned and TotalHambers covers the price, then deducts it from both
 * totals, saves, updates the UI and re-runs OnEnable to redraw.
 */
using UnityEngine;

public class UI_BuyStartSpeed2_Click : MonoBehaviour {

	private PlayerControls player;
	
	public UILabel hambersprice;
	public UILabel num;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
		hambersprice.text = "[FFC400]"+player.Daoju_buyhambers[2];
		num.text = "[FFC400]"+player.Daoju_startspeed2;
	}

	void Update () {
	}
	
	void OnClick()
	{
		if(player.Daoju_startspeed2 < 99 && player.TotalHambers >= player.Daoju_buyhambers[2])
		{
			
			player.TotalHambersOld -= player.Daoju_buyhambers[2];
			player.TotalHambers -= player.Daoju_buyhambers[2];
			player.Daoju_startspeed2++;
			player.Daoju_savedate_save();
			player.UI_Update();
			OnEnable();
		}
		else
		{
			
		}
	}
}
