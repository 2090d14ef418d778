/*
 * Upgrade button for Daoju_level_speed with five purchasable levels; each click that TotalHambers
 * can afford deducts the level's price from both totals, raises the level, saves and updates the
 * UI, and every click then re-runs OnEnable.
 */
using UnityEngine;

public class UI_DaojuStore_Speed_Click : MonoBehaviour {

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
		Debug.Log("[player.Daoju_level_speed:"+player.Daoju_level_speed);
		// At level 5 there is no next price, so the cost and upgrade widgets are hidden.
		if(player.Daoju_level_speed < 5)
		{
			hambers.text = "[FFC400]"+player.Daoju_speed_hambers[player.Daoju_level_speed];
		}
		else
		{
			hambers.text = string.Empty;
			upgrade.enabled = false;
			smallhamber.enabled = false;
		}
		
		for(int i = 0 ; i < levels.Length ; i++)
		{
			levels[i].enabled = i > player.Daoju_level_speed - 1 ? false : true;
		}
		
		// Shows the duration for the current level, or for index 4 once maxed.
		title.text = "Speed up for "+player.Daoju_speed_value[player.Daoju_level_speed < 5 ? player.Daoju_level_speed : 4]+" seconds";
	}
	
	void OnClick()
	{
		Debug.Log("Daoju_level_speed OnClick!");
		 
		if(player.Daoju_level_speed < 5 && player.TotalHambers >= player.Daoju_speed_hambers[player.Daoju_level_speed])
		{
			player.TotalHambersOld -= player.Daoju_speed_hambers[player.Daoju_level_speed];
			player.TotalHambers -= player.Daoju_speed_hambers[player.Daoju_level_speed];
			player.Daoju_level_speed ++;
			
			player.Daoju_savedate_save();
			player.UI_Update();
		}
		OnEnable();
		
	}
}
