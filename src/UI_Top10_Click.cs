/*
 * Leaderboard button: each click asks Game Center to authenticate the local player if needed, then
 * shows the all-time leaderboard.
 */
using UnityEngine;

public class UI_Top10_Click : MonoBehaviour {
	private PlayerControls player;
	void OnEnable()
	{
		player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
	}

	void Update () {
	}
	
	void OnClick()
	{
		if(!GameCenterBinding.isPlayerAuthenticated())
		{
			GameCenterBinding.authenticateLocalPlayer();
		}
		
		GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
	}
}
