/*
 * Upgrade button for Daoju_level_bighamber, capped at 5: OnEnable redraws the price, level sprites
 * and title from the current level, and OnClick spends TotalHambers on the next level, saves, then
 * redraws.
 */
using UnityEngine;

public class UI_DaojuStore_Bighumber_Click : MonoBehaviour {
	private PlayerControls player;
	public UISprite[] levels;
	public UILabel hambers;
	public UISprite smallhamber;
	public UILabel upgrade;
	
	public UILabel title;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable(){
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
		Debug.Log("[player.Daoju_level_bighamber:"+player.Daoju_level_bighamber);
		// Levels 0 to 4 index the price table; at level 5 the price and upgrade widgets are hidden
		// instead.
		if(player.Daoju_level_bighamber < 5)
		{
			hambers.text = "[FFC400]"+player.Daoju_bighamber_hambers[player.Daoju_level_bighamber];
		}
		else
		{
			hambers.text = string.Empty;
			upgrade.enabled = false;
			smallhamber.enabled = false;
		}
		
		for(int i = 0 ; i < levels.Length ; i++)
		{
			// One sprite is shown per level reached: at level 2, indices 0 and 1 are enabled and
			// the rest disabled.
			levels[i].enabled = i > player.Daoju_level_bighamber - 1 ? false : true;
		}
		
		// At level 5 the index is clamped to 4, the last table entry.
		title.text = "Increase Big Mac to "+player.Daoju_bighamber_value[player.Daoju_level_bighamber < 5 ? player.Daoju_level_bighamber : 4]+" Hamburgers";
	}
	
	void OnClick()
	{
		Debug.Log("UI_DaojuStore_Bighumber_Click OnClick!");
		if(player.Daoju_level_bighamber < 5 && player.TotalHambers >= player.Daoju_bighamber_hambers[player.Daoju_level_bighamber])
		{
			
			player.TotalHambersOld -= player.Daoju_bighamber_hambers[player.Daoju_level_bighamber];
			player.TotalHambers -= player.Daoju_bighamber_hambers[player.Daoju_level_bighamber];
			
			player.Daoju_level_bighamber ++;
			
			player.Daoju_savedate_save();
			player.UI_Update();
		}
		OnEnable();
	}
	
}
