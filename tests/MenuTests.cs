/*
 * xUnit tests that drive the main menu through Program's commands, as a user would. They check the
 * captions drawn, the saved name, the volume, the quality level, the printed addresses, the quit
 * flag and the leaderboard rows. The constructor deletes the prefs file, so each test starts with
 * no saved name, score or level. The leaderboard test starts the local leaderboard server and
 * routes the game's HTTP through it as a proxy.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.Extensions.Hosting;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests
{
	public MenuTests ()
	{
		PlayerPrefs.DeleteAll ();
	}

	static MainMenu Menu => GameObject.Find ("MainMenu").GetComponent<MainMenu> ();

	[Fact]
	public void NewGameStoresTheTypedNameForTheNextStart ()
	{
		Program.Open ("Menu");
		Program.Run ("wait 1");
		// With no saved name, the field shows "Player-" and the first five characters of the
		// device identifier.
		Assert.Contains ("Player-" + SystemInfo.deviceUniqueIdentifier.Substring (0, 5), Engine.captions);
		// Typed text lasts one frame, so it is given in its own command before the click that uses
		// it.
		Program.Run ("type Ann");
		Program.Run ("click New Game");
		Assert.Equal ("SelectRound", Application.loadedLevelName);
		// Opening the menu again builds a new MainMenu, so "Ann" can only come from the saved
		// prefs.
		Program.Open ("Menu");
		Program.Run ("wait 1");
		Assert.Contains ("Ann", Engine.captions);
	}

	[Fact]
	public void HelpAndLeaderboardPanelsGoBackToTheMainMenu ()
	{
		Program.Open ("Menu");
		Program.Run ("click HELP");
		// The clicking frame still drew the old panel, so one more frame is needed to see the help
		// captions.
		Program.Run ("wait 1");
		Assert.StartsWith ("Try to kill", Engine.captions [0]);
		Assert.DoesNotContain ("New Game", Engine.captions);
		Program.Run ("click Back");
		Program.Run ("click Leaderboard");
		Program.Run ("click top rank");
		Assert.Equal (1, Menu.my_or_top);
		Program.Run ("click my rank");
		Assert.Equal (0, Menu.my_or_top);
		// No server answers here, so the board holds only "_" captions, 28 of them.
		Assert.Equal (28, Engine.captions.Count (c => c == "_"));
		Program.Run ("click Back");
		Program.Run ("wait 1");
		Assert.Contains ("New Game", Engine.captions);
		Assert.DoesNotContain ("RANK", Engine.captions);
	}

	[Fact]
	public void OptionsSetTheVolumeAndTheQualityLevel ()
	{
		Program.Open ("Menu");
		Program.Run ("click Options");
		Program.Run ("click Audio");
		Program.Run ("slide 0.25");
		// The slider value is parsed with the invariant culture and clamped to the slider's range
		// before it reaches the volume.
		Assert.Equal (0.25f, AudioListener.volume);
		Program.Run ("click Back");
		Program.Run ("click Video");
		// The Video panel must draw a button for every quality name.
		Assert.Subset (Engine.captions.ToHashSet (), QualitySettings.names.ToHashSet ());
		Program.Run ("click Fastest");
		Assert.Equal (0, QualitySettings.GetQualityLevel ());
		Program.Run ("click Back");
		// Two Backs are needed: one from Video to Options, then one from Options to the main menu.
		Program.Run ("click Back");
		Program.Run ("wait 1");
		Assert.Contains ("New Game", Engine.captions);
	}

	[Fact]
	public void RateAndMoreOpenTheirAddressesAndExitQuits ()
	{
		StringWriter output = new StringWriter ();
		// Application.OpenURL only prints "open" and the address, so the output is captured to
		// check it.
		Console.SetOut (output);
		Program.Open ("Menu");
		Program.Run ("click RATE");
		Program.Run ("click MORE");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.selberix.killenemy", output.ToString ());
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=ZalteLor", output.ToString ());
		Assert.False (Engine.quit);
		Program.Run ("click Exit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void ChangeLanguageSwitchesOnlyForEnglishAndRussian ()
	{
		Program.Open ("Menu");
		Program.Run ("wait 1");
		Menu.ChangeLanguage ("rus");
		Program.Run ("wait 1");
		Assert.Contains ("Новая игра", Engine.captions);
		Assert.Contains ("Выход", Engine.captions);
		// An unsupported code leaves the Russian captions in place.
		Menu.ChangeLanguage ("fra");
		Program.Run ("wait 1");
		Assert.Contains ("Опции", Engine.captions);
		Menu.ChangeLanguage ("eng");
		Program.Run ("wait 1");
		Assert.Contains ("Options", Engine.captions);
		Assert.DoesNotContain ("Выход", Engine.captions);
	}

	[Fact]
	public void LeaderboardShowsTheSavedScoresFromTheServer ()
	{
		// Port 0 lets the system pick a free port; server.Urls gives the real address once the
		// server has started.
		using var server = Leaderboard.Server.Create (new[] { "--urls", "http://127.0.0.1:0" });
		server.Start ();
		IWebProxy noProxy = HttpClient.DefaultProxy;
		// WWW's HttpClient uses the default proxy, so the request to the unresolvable host reaches
		// the local server with the full address in its request line.
		HttpClient.DefaultProxy = new WebProxy (server.Urls.First ());
		try {
			for (int i = 1; i <= 4; i++) {
				string name = Convert.ToBase64String (Encoding.UTF8.GetBytes ("Bob" + i));
				// Scores come out as 900, 800, 700 and 600, each at level 4, from four different
				// devices.
				new WWW ("http://www.telnedex.example/leaderboardudid/savedata/killenemy/other" + i + "/" + name + "/" + (1000 - 100 * i) + "/0/4");
			}
			// The expected rows show Пётр with 300 at level 2, which only the menu itself can have
			// posted from these prefs.
			PlayerPrefs.SetString ("username", "Пётр");
			PlayerPrefs.SetInt ("totalscore", 300);
			PlayerPrefs.SetInt ("levelunlocked", 2);
			Program.Open ("Menu");
			Program.Run ("click Leaderboard");
			Program.Run ("click top rank");
			Program.Run ("wait 1");
			Assert.Contains ("LEVEL 1 Bob1 900 4 2 Bob2 800 4 3 Bob3 700 4 4 Bob4 600 4 5 Пётр 300 2 _", string.Join (" ", Engine.captions));
			Program.Run ("click my rank");
			Program.Run ("wait 1");
			// My rank starts at rank 2, not rank 1, because the server starts at the device's own
			// rank minus the count asked for; no rank follows 5.
			Assert.Contains ("LEVEL 2 Bob2 800 4 3 Bob3 700 4 4 Bob4 600 4 5 Пётр 300 2 _", string.Join (" ", Engine.captions));
		} finally {
			// The proxy is put back even when an assertion fails, so that later tests do not go
			// through the stopped server.
			HttpClient.DefaultProxy = noProxy;
		}
	}
}
