/*
 * Drives the round-selection screen. Buttons set flags through SetSelect and SetMenu, and each
 * physics tick acts on those flags. A step moves the old round object to the left slot and the new
 * one to the center. A clock marker shows over rounds that are not yet unlocked, based on counts
 * saved in PlayerPrefs. Start must fill the names and find the slots before LoadRound looks them
 * up.
 */
using UnityEngine;

public class SelectRound : MonoBehaviour {

	private Vector3 pos_show_clock = new Vector3(0.51f, 0.57f, 0f);
	private Vector3 pos_hide_clock = new Vector3(0f, -10f, 0f);
	//bat tat clock
	//-10 roi ant vao
	public AudioClip click_btn;
	private bool left;
	private bool right;
	private bool menu;
	public string[] round = new string[5];
	public string[] nameRound = new string[5];
	private GameObject positionCenter;
	private GameObject positionLeft;
	private GameObject positionRight;
	public int positionCurrent;
	public static int levelunlocked; // lay nut gia tri tu gameover
	public int currentlevel;

	AdmobMIRETRA admob;
	// Use this for initialization
	void Start () {

		AddListRound();
		LoadPosition();
		// Runs before levelunlocked is read from PlayerPrefs; for round 0, LoadRound does not
		// check it.
		LoadRound(0);
		positionCurrent=0;
		levelunlocked = PlayerPrefs.GetInt("levelunlocked", 1);
		currentlevel=PlayerPrefs.GetInt("currentlevel", 1);
		//load ads
		admob=(AdmobMIRETRA)GameObject.Find("AdmobMIRETRAObject").GetComponent("AdmobMIRETRA");
		admob.hideBanner();
	}
	void click_btn_f()
	{
		AudioSource.PlayClipAtPoint(click_btn, GameObject.Find("MainCam").transform.position);
	}
	// Update is called once per frame
	void FixedUpdate () {
		// Left and right are cleared after one step, so one press moves one round. The menu flag
		// is not cleared here and stays set until SetMenu(false).
		if(left)
		{
			click_btn_f();
			ResetRound(positionCurrent);
			positionCurrent--;
			// Wraps around: stepping left from round 0 lands on round 4, and stepping right from
			// round 4 lands on round 0.
			if(positionCurrent<0)
			{
				positionCurrent=4;
			}
			LoadRound(positionCurrent);
			left=false;
		}
		else if(right)
		{
			click_btn_f();

			ResetRound(positionCurrent);
			positionCurrent++;
			if(positionCurrent>4)
			{
				positionCurrent=0;
			}
			LoadRound(positionCurrent);
			right=false;
		}
		else if(menu)
		{
			click_btn_f();
			LoadMenu();
		}
	}
	public void SetSelect(bool _left, bool _right)
	{
		left=_left;
		right=_right;
	}

	public void SetMenu(bool _menu)
	{
		menu=_menu;
	}
	void ResetRound(int i)
	{
		GameObject obj = GameObject.Find (round [i]);
		obj.transform.position = positionLeft.transform.position;

	}
	void LoadPosition()
	{
		positionCenter = GameObject.Find("position center");
		positionLeft=GameObject.Find("position left");
		positionRight=GameObject.Find("position right");
	}

	void LoadRound(int i)
	{

		// Round 0 never shows the clock. Any other round shows it once its index reaches the
		// unlocked count: with levelunlocked 2, round 1 hides the clock and round 2 shows it.
		if(i<levelunlocked || i==0)
		{
			GameObject.Find("clock1").transform.position = pos_hide_clock;
		}
		else
		{
			//bat clock
			GameObject.Find("clock1").transform.position = pos_show_clock;
		}
		GameObject obj = GameObject.Find (round [i]);
		obj.transform.position = positionCenter.transform.position;
	}

	void LoadMenu()
	{
		Application.LoadLevel("Menu");
	}

	void AddListRound()
	{
		round[0]="DaoTau";
		round[1]="BenCang";
		round[2]="PhucKich";
		round[3]="GiaiCuu";
		round[4]="NhiemVuCuoiCung";
	}
	}
