using UnityEngine;

public class MoveMenu : MonoBehaviour {
	private bool menu;
	// Use this for initialization
	void Start () {
		menu=false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Pressing sets SelectRound's menu flag, which loads the Menu scene on its next FixedUpdate.
	/// </summary>
	void OnMouseDown()
	{
		if(!menu && gameObject.name == "menu")
		{
			GameObject.Find("MainCam").GetComponent<SelectRound>().SetMenu(true);
		}
	}
	void OnMouseUp()
	{
		if(menu && gameObject.name == "menu")
		{
			GameObject.Find("MainCam").GetComponent<SelectRound>().SetMenu(false);
		}
	}
}
