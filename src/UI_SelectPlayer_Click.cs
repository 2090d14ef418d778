/*
 * Character-select buttons sharing static state: playerselect is the active index and npc holds
 * one unlock flag per character, 1 meaning unlocked. The playerid 0 button loads both from
 * PlayerPrefs, seeding defaults from Daoju_playerinfo on first run, while other buttons borrow
 * button0's widget arrays. Clicking unlocks a locked character for Daoju_buyhambers[3] or just
 * selects an unlocked one, then saves, calls SelectPlayer and relabels.
 */
using UnityEngine;

public class UI_SelectPlayer_Click : MonoBehaviour {

	public int playerid = 1;
	
	public GameObject[] hambers;
	
	public UILabel[] hambersprice;
	public UILabel[] playerlable;
	
	public UI_SelectPlayer_Click button0;
	
	/// <summary>
	/// Static, so every instance sees the selection and unlock flags loaded by the playerid 0
	/// button.
	/// </summary>
	static int playerselect;
	static int[] npc;
	
	private PlayerControls player;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
		
		// Non-zero buttons skip loading; until button0's OnEnable fills npc, resettitle returns
		// early.
		if(playerid != 0)
		{
			hambers = button0.hambers;
			hambersprice = button0.hambersprice;
			playerlable = button0.playerlable;
			
			resettitle();
			
			return;
		}
		
		playerselect = PlayerPrefs.GetInt("playerselect", -1);
		int npc1 = PlayerPrefs.GetInt("npc1", 1);
		int npc2 = PlayerPrefs.GetInt("npc2", 0);
		int npc3 = PlayerPrefs.GetInt("npc3", 0);
		
		// With no saved selection, Daoju_playerinfo picks defaults, e.g. 1 selects index 1 with
		// the first two unlocked, and the result is saved at once.
		if(playerselect == -1)
		{
			switch(player.Daoju_playerinfo)
			{
			case 0:
				playerselect = 0;
				npc1 = 1;
				npc2 = 0;
				npc3 = 0;
				break;
			case 1:
				playerselect = 1;
				npc1 = 1;
				npc2 = 1;
				npc3 = 0;
				break;
			case 2:
				playerselect = 0;
				npc1 = 1;
				npc2 = 1;
				npc3 = 0;
				break;
			}
			npc = new int[3]{npc1,npc2,npc3};
			savenpc();
		}
		npc = new int[3]{npc1,npc2,npc3};
		
		resettitle();
	}
	
	void resettitle()
	{
		if(npc == null)
		{
			return;
		}
		for(int i=0;i<npc.Length;i++)
		{
			if(i == playerselect)
			{
				playerlable[i].text ="CURRENTLY ACTIVE";
				NGUITools.SetActive(hambers[i], false);
				Debug.Log("hambers[i] false : "+i + "  playerid:"+playerid);
			}
			
			else if(npc[i] == 1)
			{
				playerlable[i].text ="ACTIVE";
				NGUITools.SetActive(hambers[i], false);
				Debug.Log("hambers[i] false : "+i + "  playerid:"+playerid);
			}
			else
			{
				playerlable[i].text ="UNLOCK";
				NGUITools.SetActive(hambers[i], true);
				Debug.Log("hambers[i] true : "+i + "  playerid:"+playerid);
				hambersprice[i].text = "[FFC400]"+player.Daoju_buyhambers[3];
			}
		}
	}
	
	void savenpc()
	{
		
		PlayerPrefs.SetInt("playerselect", playerselect);
		
		PlayerPrefs.SetInt("npc1", npc[0]);
		PlayerPrefs.SetInt("npc2", npc[1]);
		PlayerPrefs.SetInt("npc3", npc[2]);
	}
	
	void Update () {
	}
	
	void OnClick()
	{
		// A flag of 0 means locked; without enough TotalHambers nothing changes.
		if(npc[playerid] == 0)
		{
			if(player.TotalHambers >= player.Daoju_buyhambers[3])
			{
				player.TotalHambersOld -= player.Daoju_buyhambers[3];
				player.TotalHambers -= player.Daoju_buyhambers[3];
				
				playerselect = playerid;
				npc[playerselect] = 1;
				savenpc();
				
				player.Daoju_savedate_save();
				player.UI_Update();
				
				player.SelectPlayer(playerid);
				
				resettitle();
			}
			else
			{
				
			}
		}
		else
		{
			playerselect = playerid;
			savenpc();
			
			player.SelectPlayer(playerid);
			
			resettitle();
		}
	}
}
