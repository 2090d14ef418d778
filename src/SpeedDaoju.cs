/*
 * Pickup that checks the player's distance every frame; once in range it spawns PickupEffect
 * parented to the player, calls startSpeed, plays the eat sound and destroys itself.
 */
using UnityEngine;

public class SpeedDaoju : MonoBehaviour
{
	internal PlayerControls Player;
	public Transform PickupEffect;
	internal Transform PickUpEffectCopy;
	public float SpinSpeed = 90f;
	public int Value = 1;
	public float PickupRange = 1f;

	private void Start()
	{
		Player = PlayerControls.player;
	}

	private void Update()
	{
		if (Player)
		{
			// The pickup's height is replaced by 2.66, so the player is compared against that
			// point.
			if (Vector3.Distance(new Vector3(transform.position.x, 2.66f, transform.position.z), Player.transform.position) < PickupRange)
			{
				if (PickupEffect)
				{
					PickUpEffectCopy = Instantiate(PickupEffect, Player.transform.position, Quaternion.identity) as Transform;
					PickUpEffectCopy.transform.parent = Player.transform;
				}
				Player.startSpeed();
				Player.asGameBG.PlayOneShot(Player.acEatUntiles);
				Destroy(gameObject);
			}
		}
	}
}
