using UnityEngine;

public class MoveLeft : MonoBehaviour {

	public bool left;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// The left flag sends one step request per press; SelectRound clears its flag after one move.
	/// </summary>
	void OnMouseDown()
	{
		if(!left && gameObject.name == "left")
		{
			GameObject.Find("MainCam").GetComponent<SelectRound>().SetSelect(true,false);
			left=true;
		}
	}
	void OnMouseUp()
	{
		if(left && gameObject.name == "left")
		{
			GameObject.Find("MainCam").GetComponent<SelectRound>().SetSelect(false,false);
			left=false;
		}
	}
}
