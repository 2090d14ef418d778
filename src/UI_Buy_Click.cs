/*
 * Button that passes its Inspector-set buy_id, default 0, to Money_StartBuy when clicked.
 */
using UnityEngine;

public class UI_Buy_Click : MonoBehaviour {

	private PlayerControls player;
	public int buy_id = 0;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	}
	void Update () {
	}
	
	void OnClick()
	{
		player.Money_StartBuy(buy_id);
	}
}
