/*
 * Shop button for rebirth items priced at Daoju_buyhambers[0]; a click buys one only while under
 * 99 are owned and TotalHambers covers the price, deducting it from both totals, saving, updating
 * the UI and re-running OnEnable to refresh the labels.
 */
using UnityEngine;

public class UI_BuyRebirth_Click : MonoBehaviour {

	private PlayerControls player;
	public UILabel hambersprice;
	public UILabel num;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
		hambersprice.text = "[FFC400]"+player.Daoju_buyhambers[0];
		num.text = "[FFC400]"+player.Daoju_rebirth;
	}

	void OnClick()
	{
		if(player.Daoju_rebirth < 99 && player.TotalHambers >= player.Daoju_buyhambers[0])
		{

			player.TotalHambersOld -= player.Daoju_buyhambers[0];
			player.TotalHambers -= player.Daoju_buyhambers[0];
			player.Daoju_rebirth++;
			player.Daoju_savedate_save();
			player.UI_Update();
			OnEnable();
		}
		else
		{
			
		}
	}
}
