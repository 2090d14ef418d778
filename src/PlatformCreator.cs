/*
 * Keeps a chain of platform copies, each comlength apart, scrolling toward negative z. reset
 * starts the chain one length past the street. Each game frame, Update sets the shared
 * player.Speed, moves the copies, destroys those that are far behind and appends new ones at the
 * front.
 */
using UnityEngine;

public class PlatformCreator : MonoBehaviour {
	public Transform platform;											//platform预置体
	internal Transform NewPlatformCopy;									//最新的platform实例

	public void reset(){
		PlayerControls player = PlayerControls.player;
		NewPlatformCopy = addPlatform(player.manmenusence.transform.position.z+player.comlength);
	}
	private Transform addPlatform(float z){
		Transform copy = Instantiate(platform, new Vector3(0,0,z), Quaternion.identity) as Transform;
		copy.parent = transform;
		foreach(Transform ttt in copy.GetComponentsInChildren<Transform>(true))
			if(ttt.name.Equals("ww"))
				ttt.gameObject.active = PlayerControls.player.isSpeed();
		return copy;
	}
	void Update(){
		PlayerControls player = PlayerControls.player;
		if(player.UI_curState!=PlayerControls.UI_STATE_GAME || player.isPause || player.UI_GAME_321_starttimer<3)
			return;
		player.Speed = (player.isFly || player.isSpeed()) ? player.flyzspeed : player.normalspeed;
		foreach(Transform copy in transform)
		{
			copy.position = copy.position-new Vector3(0,0,player.Speed*Time.deltaTime);
			if(copy.position.z<-player.comlength)
				Destroy(copy.gameObject);
		}
		// Appends copies until the newest reaches 3 lengths ahead. For example, with comlength 10
		// it adds copies until the newest z is at least 30.
		while(NewPlatformCopy.position.z<3*player.comlength)
			NewPlatformCopy = addPlatform(NewPlatformCopy.position.z+player.comlength);
	}
}
