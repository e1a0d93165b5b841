using UnityEngine;

public class Control : MonoBehaviour {
	private Vector3 pos_hide_menu = new Vector3(0f, -10f, 0f);
	private bool isPlay;
	private bool isPause;
	private bool isMenu;

	// Use this for initialization
	void Start () {
		isPlay=true;
	}

	public bool GetIsPlay()
	{
		return isPlay;
	}
	public bool GetIsPause()
	{
		return isPause;
	}
	public void SetIsPause(bool _pause)
	{
		isPause=_pause;
	}
	public void SetIsMenu(bool _menu)
	{
		isMenu=_menu;
	}
	/// <summary>
	/// Moves the in-game menu out of view, the way SelectRound hides the clock; only while the menu
	/// flag is off.
	/// </summary>
	public void HidenMenuInGame()
	{
		if(!isMenu)
		{
			gameObject.transform.position = pos_hide_menu;
		}
	}
}
