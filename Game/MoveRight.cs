using UnityEngine;

public class MoveRight : MonoBehaviour {
	public bool right;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Press requests one step right; release sends no direction, though SelectRound already clears
	/// it after one move.
	/// </summary>
	void OnMouseDown()
	{
		if(gameObject.name=="right")
		{
			GameObject.Find("MainCam").GetComponent<SelectRound>().SetSelect(false, true);
		}
	}

	void OnMouseUp()
	{
		if(gameObject.name=="right")
		{
			GameObject.Find("MainCam").GetComponent<SelectRound>().SetSelect(false, false);
		}
	}

}
