/*
 * Button that opens help through PlayerControls.player; when isMoreGame is set, enabling hides
 * this object and moves starButton and soundButton to x -50 and 50 at y -35, and clicks do
 * nothing.
 */
using UnityEngine;

public class UI_Help_Click : MonoBehaviour {
	public bool isMoreGame = false;
	public GameObject starButton;
	public GameObject soundButton;
	
	private PlayerControls player;
	
	// Use this for initialization
	void Start () {
		player = PlayerControls.player;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable()
	{
		if(isMoreGame) 
		{
			NGUITools.SetActive(gameObject, false);
			
			if(starButton != null)
			{
				starButton.transform.localPosition = new Vector3(-50,-35, 0);
			}
			if(soundButton != null)
			{
				soundButton.transform.localPosition =  new Vector3(50,-35, 0);
			}
		}
	}
	void OnClick()
	{
		if(isMoreGame)
		{
			
		}
		else
		{
			player.gotoHelp(false);
		}
	}
}
