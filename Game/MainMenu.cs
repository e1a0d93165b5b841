/*
 * Drives a start menu drawn with immediate-mode GUI. Start fixes the screen size and works out a
 * player name. It also posts the saved score and fetches two leaderboard slices. OnGUI then draws
 * whichever panels the boolean flags select on every frame. Panels hand over to each other only by
 * clearing and setting those shared flags. The network coroutines run side by side and fill
 * seven-row string arrays that OnGUI reads, so placeholders show until replies arrive.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Makes Start and OnGUI run in the editor as well as in play mode, so the requests in Start are
/// issued there too.
/// </summary>
[ExecuteInEditMode]
public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Inspector choice of the first panel: ismainmenu wins, then isleaderboard, and when both are
	/// false Start opens the options panel.
	/// </summary>
	public bool ismainmenu=true;
	public bool isleaderboard;
	public bool ishelp;
	public string firstlang="eng";
	public Texture2D firstlangtexture;
	public string secondlang="rus";
	public Texture2D secondlangtexture;
	public string newgamelevelname;
	private string newgame="New Game"; 
	private string leaderboard="Leaderboard"; 
	private string options="Options"; 
	private string exit="Exit";
	private string Audio="Audio"; 
	private bool Audiob; 
	private string volume="Volume"; 
	
	private string video="Video";
	private bool Videob;
	private string quality="Quality"; 
	
	private string back="Back";
	private string saythanx="Say thanx, click here";
	private string sub="SUBSCRIBE";
	public string username="PlayerName";
	
	/// <summary>
	/// Runtime panel flags; OnGUI draws the block of every flag that is set, in source order.
	/// </summary>
	private bool mainmenu;
	private bool optons;
	
	/// <summary>
	/// Columns of the player's own leaderboard slice, one entry per on-screen row; Start fills each
	/// with "_".
	/// </summary>
	string[] _rank;
	string[] _username;
	string[] _score;
	string[] _level;
	
	/// <summary>
	/// Same layout for the top slice, shown when my_or_top is 1.
	/// </summary>
	string[] _rank_top;
	string[] _username_top;
	string[] _score_top;
	string[] _level_top;
	/// <summary>
	/// 0 selects the own-rank arrays and 1 the top arrays; any other value draws only the column
	/// headers.
	/// </summary>
	public int my_or_top;
	public AudioClip click_btn;
	public Texture2D rateme;
	public Texture2D moreapp;
	public Texture2D help;
	public GUIStyle Buttonz;
	public GUIStyle Buttonzs;
	public GUISkin Slider;
	public GUIStyle Textz;
	public GUIStyle TextSmall;
	
	public void Start ()
	{

		// The fixed Rect coordinates in OnGUI are laid out for this 800 by 480 full-screen size.
		Screen.SetResolution (800, 480,true);
		if (ismainmenu)
			mainmenu = true;
		else if (isleaderboard)
			isleaderboard = true;
		else
			optons = true;

		my_or_top = 0;
		_rank = new string[7];
		_rank_top = new string[7];
		_username = new string[7];
		_username_top = new string[7];
		_score = new string[7];
		_score_top = new string[7];
		_level = new string[7];
		_level_top = new string[7];
		for (int i=0; i<7; i++) {
			_rank [i] = "_";
			_username [i] = "_";
			_score [i] = "_";
			_level [i] = "_";
			
			_rank_top [i] = "_";
			_username_top [i] = "_";
			_score_top [i] = "_";
			_level_top [i] = "_";
		}

		
		//change username
		if (PlayerPrefs.HasKey ("username"))
			username = PlayerPrefs.GetString ("username");
		else
			username = "Player-" + SystemInfo.deviceUniqueIdentifier.Substring (0, 5);
		// sendscore reads the name from PlayerPrefs rather than this field, so a fallback name
		// built from the first five characters of the device identifier is stored only when New
		// Game is pressed. The three coroutines run concurrently, with no ordering between the
		// send and the reads.
		StartCoroutine (sendscore ());

		StartCoroutine (getdata ());
		StartCoroutine (getdataTop ());
		
	}
	
	public IEnumerator sendscore ()
	{
		// The name goes into the URL as escaped Base64 of its UTF-8 bytes rather than as raw text.
		byte[] bytesToEncode = System.Text.Encoding.UTF8.GetBytes (PlayerPrefs.GetString ("username", "PlayerName"));
		// Base64 output can contain '/', '+' and '=', which are escaped here so the name stays a
		// single URL path segment.
		string encodedText = System.Uri.EscapeDataString (System.Convert.ToBase64String (bytesToEncode));
		
		// Path segments in order: device identifier, encoded name, total score, a literal 0, then
		// the unlocked level, which defaults to 1 when unset.
		string webtext = "http://www.telnedex.example/leaderboardudid/savedata/killenemy/" + SystemInfo.deviceUniqueIdentifier + "/" + encodedText + "/" + PlayerPrefs.GetInt ("totalscore") + "/0/" + PlayerPrefs.GetInt ("levelunlocked", 1); 
		WWW request = new WWW (webtext);//send score
		// The reply is awaited but never read.
		yield return request;		
	}
	public void click_btn_f ()
	{
		// Needs an object named "Main Camera" in the scene; the clip plays at its position.
		AudioSource.PlayClipAtPoint (click_btn, GameObject.Find ("Main Camera").transform.position);
		
	}
	public IEnumerator getdata ()
	{
		// Differs from getdataTop only in its last two path segments; results go into the own-rank
		// arrays.
		WWW request = new WWW ("http://www.telnedex.example/leaderboardudid/index/killenemy/" + SystemInfo.deviceUniqueIdentifier + "/aaa/-1/3");
		yield return request;
		XMLParser parser = new XMLParser ();		
		XMLNode node = parser.Parse (request.text);
		
		int row = 0;
		// Each node the path selects fills the next row in order, so rows the reply does not cover
		// keep their "_" placeholder.
		foreach (XMLNode n in node.GetNodeList("root>0>result>0>id")) {
			_rank [row] = n.GetValue ("rank>0>_text");
			_username [row] = n.GetValue ("username>0>_text");
			_score [row] = n.GetValue ("score>0>_text");
			_level [row] = n.GetValue ("level>0>_text");
			row++;
		}
		
		
	}
	
	public IEnumerator getdataTop ()
	{
		// Results go into the top arrays, which the "top rank" button shows.
		WWW request = new WWW ("http://www.telnedex.example/leaderboardudid/index/killenemy/" + SystemInfo.deviceUniqueIdentifier + "/aaa/1/7");
		yield return request;
		XMLParser parser = new XMLParser ();		
		XMLNode node = parser.Parse (request.text);
		
		int row = 0;
		foreach (XMLNode n in node.GetNodeList("root>0>result>0>id")) {
			_rank_top [row] = n.GetValue ("rank>0>_text");
			_username_top [row] = n.GetValue ("username>0>_text");
			_score_top [row] = n.GetValue ("score>0>_text");
			_level_top [row] = n.GetValue ("level>0>_text");
			row++;
		}
		
		
	}
	
	/// <summary>
	/// Blocks are checked top to bottom on every frame, so a panel opened by a click is drawn
	/// starting with the next OnGUI pass that reaches its block.
	/// </summary>
	void OnGUI ()
	{
		string[] names = QualitySettings.names;	
		
		if (mainmenu) {																		
			GUI.Label (new Rect (100, 300, 100, 20), "Change Name", TextSmall);
			// Input is capped at 25 characters, and edits are saved to PlayerPrefs only by New
			// Game.
			username = GUI.TextField (new Rect (100, 330, 200, 20), username,25);
			
			// The colour is saved so that the three icon buttons draw with a clear background, and
			// it is restored before the main buttons.
			Color background = GUI.backgroundColor;
			GUI.backgroundColor = Color.clear;
			
			if (GUI.Button (new Rect (150, 430, 80, 80), "RATE", TextSmall)) {
				click_btn_f ();
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.selberix.killenemy");
			}
			if (GUI.Button (new Rect (385, 430, 80, 80), "MORE", TextSmall)) {
				click_btn_f ();
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=ZalteLor");
			}
			if (GUI.Button (new Rect (620, 430, 80, 80), "HELP", TextSmall)) {
				click_btn_f ();
				ishelp = true;
			}
			GUI.backgroundColor = background;
			if (GUI.Button (new Rect (440, 80, 236, 56), newgame, Buttonz)) {
				PlayerPrefs.SetString ("username", username);
				click_btn_f ();
				Application.LoadLevel ("SelectRound");
			}
			if (GUI.Button (new Rect (440, 140, 236, 56), leaderboard, Buttonz)) {
				click_btn_f ();
				isleaderboard = true;
			}
			if (GUI.Button (new Rect (440, 200, 236, 56), options, Buttonz)) {
				click_btn_f ();
				optons = true;
			}
			if (GUI.Button (new Rect (440, 260, 236, 56), exit, Buttonz)) {
				click_btn_f ();
				Application.Quit ();
			}
		}
		
		
		
		if (isleaderboard) {
			// Cleared on every frame while the leaderboard is open, so the main menu stays hidden
			// until Back sets it again.
			mainmenu = false;
			GUI.Label (new Rect (100, 130, 30, 20), "RANK", TextSmall);
			GUI.Label (new Rect (250, 130, 30, 20), "USERNAME", TextSmall);
			GUI.Label (new Rect (500, 130, 30, 20), "SCORE", TextSmall);
			GUI.Label (new Rect (650, 130, 30, 20), "LEVEL", TextSmall);
			
			for (int i = 0; i < 7; i++)
			if (my_or_top == 0) {
				// Row y is centred on the screen height with integer division: at 480 high, (480 -
				// 150) / 2 = 165, so row 0 sits at 175 and row 6 at 319.
				GUI.Label (new Rect (100, (Screen.height - 150) / 2 + 24 * i + 10, 30, 20), _rank [i], TextSmall);
				GUI.Label (new Rect (250, (Screen.height - 150) / 2 + 24 * i + 10, 30, 20), _username [i], TextSmall);
				GUI.Label (new Rect (500, (Screen.height - 150) / 2 + 24 * i + 10, 30, 20), _score [i], TextSmall);
				GUI.Label (new Rect (650, (Screen.height - 150) / 2 + 24 * i + 10, 30, 20), _level [i], TextSmall);
			} else if (my_or_top == 1) {
				GUI.Label (new Rect (100, (Screen.height - 150) / 2 + 24 * i + 10, 30, 20), _rank_top [i], TextSmall);
				GUI.Label (new Rect (250, (Screen.height - 150) / 2 + 24 * i + 10, 30, 20), _username_top [i], TextSmall);
				GUI.Label (new Rect (500, (Screen.height - 150) / 2 + 24 * i + 10, 30, 20), _score_top [i], TextSmall);
				GUI.Label (new Rect (650, (Screen.height - 150) / 2 + 24 * i + 10, 30, 20), _level_top [i], TextSmall);
			}
			
			
			
			GUI.backgroundColor = Color.clear;
			if (GUI.Button (new Rect (615, 430, 200, 50), back, TextSmall)) {
				click_btn_f ();							
				isleaderboard = false;
				mainmenu = true;
			}
			if (GUI.Button (new Rect (130, 430, 200, 50), "my rank", TextSmall)) {
				click_btn_f ();	
				my_or_top = 0;
			}
			if (GUI.Button (new Rect (360, 430, 200, 50), "top rank", TextSmall)) {
				click_btn_f ();	
				my_or_top = 1;
			
			}
		}
		
		// Like the other panels, help hides the main menu by clearing its flag on every frame it
		// is shown.
		if (ishelp) {
			mainmenu = false;
			
			GUI.Label (new Rect (150, 160, 30, 20), 
			"Try to kill all escape enemies\n" +
			"If you like my games, Rate it in Play Store! \n\n" +
			"Publisher:Sam Sample\n" +
			"\nwebsite: www.telnedex.example" +
			"\ncontact:contact@mail.example" +
			"\n\n\n                             copyright@FENVORIX", TextSmall);
			if (GUI.Button (new Rect (615, 430, 200, 50), back, TextSmall)) {
				click_btn_f ();							
				ishelp = false;
				mainmenu = true;
			}
		}
		
		if (optons) {
			mainmenu = false;
			// At 480 high the Audio button sits at y 165 and Video at (480 - 49) / 2 = 215,
			// stacking the two 50-pixel buttons with no gap.
			if (GUI.Button (new Rect ((Screen.width - 200) / 2, (Screen.height - 150) / 2, 200, 50), Audio, Buttonz)) {
				click_btn_f ();
				Audiob = true;
			}
			if (GUI.Button (new Rect ((Screen.width - 200) / 2, (Screen.height - 49) / 2, 200, 50), video, Buttonz)) {
				click_btn_f ();
				Videob = true;
			}
						
			if (GUI.Button (new Rect (615, 430, 200, 50), back, TextSmall)) {
				click_btn_f ();								
				optons = false;
				mainmenu = true;
			}
		}
		if (Audiob) {
			// Audio and video sub-panels clear optons on each frame, so the options buttons vanish
			// until their Back restores the flag.
			optons = false;
			GUI.Label (new Rect ((Screen.width - 300) / 2, (Screen.height - 200) / 2, 300, 100), volume, Textz);
			// The assigned skin stays in effect for the rest of this OnGUI pass.
			GUI.skin = Slider;
			// The slider writes the global listener volume directly on every frame, within the 0
			// to 1 range.
			AudioListener.volume = GUI.HorizontalSlider (new Rect ((Screen.width - 500) / 2, Screen.height / 2, 500, 100), AudioListener.volume, 0.0F, 1.0F);
			if (GUI.Button (new Rect (615, 430, 200, 50), back, TextSmall)) {
				click_btn_f ();								
				Audiob = false;
				optons = true;
			}
		
		}
		if (Videob) {
			optons = false;
			GUI.Label (new Rect (50, 140, 300, 100), quality, Textz);
			GUILayout.BeginArea (new Rect ((Screen.width - 200) / 2, (Screen.height - 200) / 2, 200, 350));
			GUILayout.BeginVertical ();
			
			
			// One button per quality level, and the index passed matches its position in
			// QualitySettings.names. The true argument also applies the changes Unity treats as
			// expensive.
			for (int j = 0; j< names.Length; j++)
			if (GUILayout.Button (names [j], Buttonz, GUILayout.Height (50))) {
				click_btn_f ();
				QualitySettings.SetQualityLevel (j, true);
			}
			
			GUILayout.EndVertical ();
			GUILayout.EndArea ();
			if (GUI.Button (new Rect (615, 430, 200, 50), back, TextSmall)) {
				click_btn_f ();									
				Videob = false;
				optons = true;
			}
		}
		
	}
	
	/// <summary>
	/// Swaps every translatable label for "eng" or "rus". The leaderboard label stays English in
	/// both sets, and any other code leaves the labels as they are.
	/// </summary>
	public void ChangeLanguage (string lang)
	{
		if (lang == "eng") {
			newgame = "New Game";
			
			leaderboard = "Leaderboard"; 
			options = "Options"; 
			exit = "Exit";
			Audio = "Audio"; 
			volume = "Volume"; 
			
			video = "Video";
			
			quality = "Quality"; 
			
			back = "Back";
			
			saythanx = "Say thanx, click here";
			sub = "SUBSCRIBE on youtube";
		}
		if (lang == "rus") {
			newgame = "Новая игра";
			
			leaderboard = "Leaderboard"; 
			options = "Опции"; 
			exit = "Выход";
			Audio = "Аудио"; 
			volume = "Громкость"; 
			
			video = "Видео"; 
			
			quality = "Качество"; 
			
			back = "Назад";
			
			saythanx = "Скажи спасибо, нажми сюда";
			sub = "ПОДПИСАТЬСЯ на youtube";
		}
	}
}
