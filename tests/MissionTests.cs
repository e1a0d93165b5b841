/*
 * xUnit tests that build the level-select screen and a mission through Program. They drive the
 * scripts with mouse messages, collisions and waits, then check positions, the loaded level, the
 * pause flag and the objects spawned or destroyed. Each test starts with the prefs file deleted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
	static readonly string[] missions = { "DaoTau", "BenCang", "PhucKich", "GiaiCuu", "NhiemVuCuoiCung" };

	public MissionTests ()
	{
		PlayerPrefs.DeleteAll ();
	}

	static Vector3 Position (string name) => GameObject.Find (name).transform.position;

	static Control Control => GameObject.Find ("Menu").GetComponent<Control> ();

	[Fact]
	public void LevelSelectWrapsShowsTheClockOnLockedMissionsAndGoesToTheMenu ()
	{
		// Two unlocked levels: the first two missions are playable and the rest show the clock.
		PlayerPrefs.SetInt ("levelunlocked", 2);
		Program.Open ("SelectRound");
		Program.Run ("wait 1");
		Assert.Equal (Position ("position center"), Position ("DaoTau"));
		for (int i = 1; i <= 5; i++) {
			Program.Run ("down right");
			Program.Run ("up right");
			// Five steps right wrap back to DaoTau, so i % 5 names the mission expected in the
			// centre.
			Assert.Equal (Position ("position center"), Position (missions [i % 5]));
			// The clock is hidden at y -10 on missions 0 and 1 and shown on missions 2 to 4.
			Assert.Equal (i % 5 >= 2, Position ("clock1").y != -10);
		}
		Program.Run ("down left");
		Program.Run ("up left");
		Assert.Equal (Position ("position center"), Position ("NhiemVuCuoiCung"));
		Program.Run ("down menu");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void InGameMenuResumesRestartsAndQuits ()
	{
		Program.Open ("BenCang");
		Program.Run ("wait 1");
		Control.SetIsMenu (true);
		Control.HidenMenuInGame ();
		// While the menu flag is on, HidenMenuInGame leaves the object where it was built, at y 0.
		Assert.Equal (0, Position ("Menu").y);
		Control.SetIsPause (true);
		Program.Run ("down Resume");
		Assert.Equal (-10, Position ("Menu").y);
		Assert.False (Control.GetIsPause ());
		GameObject before = GameObject.Find ("Menu");
		Program.Run ("down Restart");
		Assert.Equal ("BenCang", Application.loadedLevelName);
		Assert.NotSame (before, GameObject.Find ("Menu"));
		Program.Run ("down Again");
		Assert.Equal ("DaoTau", Application.loadedLevelName);
		// Sent directly, without running a frame, so the level change is still waiting until the
		// next frame.
		GameObject.Find ("Quit").SendMessage ("OnMouseDown");
		Assert.Null (GameObject.Find ("DaoTau"));
		Program.Run ("wait 1");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void HeldGunFiresOneBulletAtATime ()
	{
		Program.Open ("DaoTau");
		Program.Run ("down sung");
		int frames = 1;
		for (; frames < 100 && !GameObject.Find ("weapon_dan"); frames++)
			Program.Run ("wait 1");
		// The loop counts the frame of the down command too; 0.5 to 0.56 s at 0.02 s a frame means
		// 25 to 28 frames.
		Assert.InRange (frames * Time.deltaTime, 0.5f, 0.56f);
		Assert.True (GameObject.Find ("fire_head"));
		Assert.True (GameObject.Find ("_tiengsung").GetComponent<AudioSource> ().enabled);
		GameObject bullet = GameObject.Find ("weapon_dan");
		Program.Run ("wait 50");
		// After 50 more frames, or 1 s, the first bullet is still inside its 2 s life, so no
		// second one exists yet.
		Assert.Single (Engine.objects, o => o.name == "weapon_dan");
		// At speed 50, the bullet moves 1 unit along z every frame.
		Assert.True (bullet.transform.position.z > 0);
		// Sixty more frames take the bullet past 2 s, so it is destroyed, and the gun, still held,
		// has fired a new one.
		Program.Run ("wait 60");
		// A destroyed object reads as false through Object's bool conversion.
		Assert.False (bullet);
		Assert.True (GameObject.Find ("weapon_dan"));
	}

	[Fact]
	public void RotorTurnsWhilePlayingAndNotWhilePaused ()
	{
		Program.Open ("DaoTau");
		Program.Run ("wait 10");
		float turned = GameObject.Find ("rotor").transform.rotation.eulerAngles.y;
		Assert.True (turned > 0);
		Control.SetIsPause (true);
		Program.Run ("wait 10");
		// While paused, the rotor's angle must not change at all.
		Assert.Equal (turned, GameObject.Find ("rotor").transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void ProgressBarMovesAndPlaysUntilItHitsTheEnd ()
	{
		Program.Open ("DaoTau");
		Program.Run ("wait 10");
		Assert.True (Position ("ProcessBar").z > 0);
		Assert.True (GameObject.Find ("ProcessBar").animation.isPlaying);
		// The collision with End stops the bar, so its position stays the same over the next
		// frames.
		Program.Run ("hit ProcessBar End");
		Vector3 stopped = Position ("ProcessBar");
		Program.Run ("wait 10");
		Assert.Equal (stopped, Position ("ProcessBar"));
	}
}
