/*
 * Upgrade button for Daoju_level_citie, capped at 5; OnEnable reloads the player and redraws the
 * price, level sprites and seconds title, while OnClick buys one level when TotalHambers covers
 * the price.
 */
using UnityEngine;

public class UI_DaojuStore_Citie_Click : MonoBehaviour {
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
		Debug.Log("[player.Daoju_level_Citie:"+player.Daoju_level_citie);
		if(player.Daoju_level_citie < 5)
		{
			hambers.text = "[FFC400]"+player.Daoju_citie_hambers[player.Daoju_level_citie];
		}
		else
		{
			hambers.text = string.Empty;
			upgrade.enabled = false;
			smallhamber.enabled = false;
		}
		
		for(int i = 0 ; i < levels.Length ; i++)
		{
			// A sprite is lit when its index is below the level, so level 3 lights indices 0 to 2.
			levels[i].enabled = i > player.Daoju_level_citie - 1 ? false : true;
		}
		
		title.text = "Absorb Hamburgers for "+player.Daoju_citie_value[player.Daoju_level_citie < 5 ? player.Daoju_level_citie : 4]+" seconds";
	}
	
	void OnClick()
	{
		Debug.Log("UI_DaojuStore_Bighumber_Click OnClick!");
		if(player.Daoju_level_citie < 5 && player.TotalHambers >= player.Daoju_citie_hambers[player.Daoju_level_citie])
		{
			
			player.TotalHambersOld -= player.Daoju_citie_hambers[player.Daoju_level_citie];
			player.TotalHambers -= player.Daoju_citie_hambers[player.Daoju_level_citie];
			
			player.Daoju_level_citie ++;
			
			player.Daoju_savedate_save();
			player.UI_Update();
		}
		// The refresh runs after failed clicks too, so labels are redrawn either way.
		OnEnable();
	}
}
