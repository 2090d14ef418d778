using UnityEngine;

public class UI_Loading : MonoBehaviour {
	public Transform loading;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// One full turn per second, independent of frame rate.
		loading.Rotate(new Vector3(0,0,360 * Time.deltaTime));
	}
}
