/*
 * Tests the game by playing the scene that Game.Load builds, one test at a time, because Load
 * resets static engine state that every test shares. Each test sends Game.Do the same command
 * strings a player would type, then checks menu texts, which objects are active, counts of tagged
 * objects and positions. To reach a state quickly, several tests set fields or points directly
 * instead of playing up to them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the scene that the start builds, with the commands that a player types.
public class GameTests {
	SceneMenager sm;
	Ostrzal ost;

	public GameTests () {
		Game.Load ();
		// One frame runs every Start before the test reads the scene.
		Game.Do ("0.02");
		sm = Game.sm;
		ost = GameObject.FindGameObjectWithTag ("baza").GetComponent<Ostrzal> ();
	}
	static void Play (string seconds) {
		// The first test shows that click 1 hides the menu and starts the first wave.
		Game.Do ("click 1");
		Game.Do (seconds);
	}
	void AssertEndMenu () {
		Assert.Equal (0, Game.Count ("enemy"));
		Assert.True (sm.wonb.activeSelf && sm.pktttb.activeSelf && sm.lifb.activeSelf);
		// Three seconds after the end, the menu is back and the camera is low again.
		Game.Do ("3");
		Assert.True (sm.cam.transform.position.y <= 5 && sm.Pal.activeSelf && sm.lev.activeSelf);
		Assert.Equal ("1.Play 2.Leave Press the key 1 or 2", $"{sm.textR.text} {sm.textL.text} {sm.choose.text}");
	}

	[Fact]
	public void PlayHidesMenuRaisesCameraAndSendsFirstWave () {
		// Click 2 leaves the menu shown and does not quit.
		Game.Do ("click 2");
		Game.Do ("1");
		Assert.True (Cursor.visible && sm.Pal.activeSelf && sm.lev.activeSelf);
		Play ("1");
		Assert.False (Cursor.visible || sm.Pal.activeSelf || sm.lev.activeSelf);
		Assert.Equal ("First Wave", sm.wave.text);
		Assert.Equal (0, Game.Count ("enemy"));
		Game.Do ("2");
		// The first wave appears between one and three seconds after Play: eight enemies.
		Assert.Equal (8, Game.Count ("enemy"));
		Assert.InRange (sm.cam.transform.position.y, 45, 45.5);
		Assert.True (sm.pktttt.activeSelf && sm.zycieO.activeSelf);
	}

	[Fact]
	public void LeaveQuits () {
		Game.Do ("leave");
		Assert.True (Application.quitting);
	}

	[Fact]
	public void KeysDriveThePlayerWithinTheField () {
		Transform player = Game.player.transform;
		// Ten seconds at speed 30 could cover 300 units, so each key ends on an edge: W at z 68, S
		// at z 236, A at x 200, D at x 42.
		Game.Do ("10 W");
		Assert.Equal (68, player.position.z);
		Assert.True (Game.player.GetComponent<Animator> ().GetBool ("IsDrive"));
		Game.Do ("10 S");
		Assert.Equal (236, player.position.z);
		Game.Do ("10 A");
		Assert.Equal (200, player.position.x);
		Game.Do ("10 D");
		Assert.Equal (42, player.position.x);
		Game.Do ("0.02 KeypadEnter");
		Assert.False (Game.player.GetComponent<Animator> ().GetBool ("IsDrive"));
		Assert.Equal (1, Game.Count ("on"));
	}

	[Fact]
	public void MouseTurnsTheCannonsOppositeWays () {
		// MouseX 2 for 50 frames adds 2 a frame: +100 on dz1 and -100 on dz2.
		Game.Do ("1 MouseX=2");
		Assert.Equal (100, Game.dz1.transform.eulerAngles.z, 3);
		Assert.Equal (-100, Game.dz2.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void MouseFiresOnlyWhenShootingIsLetAndReloaded () {
		Game.dz1.transform.eulerAngles = Game.dz2.transform.eulerAngles = new Vector3 (0, 90, 0);
		Game.Do ("3");
		Game.Do ("0.02 Mouse0");
		// Without letShot, a click fires nothing.
		Assert.Equal (0, Game.Count ("Bullet1") + Game.Count ("Bullet2"));
		sm.letShot = true;
		// A frame with no keys releases Mouse0, so the next click counts as a new press.
		Game.Do ("0.02");
		Game.Do ("0.02 Mouse0");
		Game.Do ("0.02");
		Game.Do ("1.9 Mouse0");
		// The press two frames after the first shot fires nothing more, leaving one bullet per
		// cannon.
		Assert.Equal (1, Game.Count ("Bullet1"));
		Assert.Equal (1, Game.Count ("Bullet2"));
		Game.Do ("0.2");
		// Bullets fired 2.14 seconds earlier are gone.
		Assert.Equal (0, Game.Count ("Bullet1") + Game.Count ("Bullet2"));
	}

	[Fact]
	public void EnemiesDriveToTheBaseAndLetShootingInTheZone () {
		Play ("3");
		Assert.False (sm.letShot);
		// Fifteen seconds after Play, every enemy has stopped at z 68 and shooting is allowed.
		Game.Do ("12");
		Assert.True (sm.letShot);
		Assert.All (GameObject.FindGameObjectsWithTag ("enemy"), e => Assert.Equal (68, e.transform.position.z));
	}

	[Fact]
	public void BulletThatMeetsAnEnemyScoresAndRemovesBoth () {
		Play ("2.1");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("enemy");
		foreach (GameObject e in enemies.Skip (1)) {
			Object.Destroy (e);
		}
		sm.letShot = true;
		// dz1 sits 20 units short of the one enemy left on z; dz2 moves to the origin, away from
		// it.
		Game.dz1.transform.position = enemies[0].transform.position - new Vector3 (0, 0, 20);
		Game.dz2.transform.position = new Vector3 (0, 0, 0);
		Game.Do ("0.02 Mouse0");
		Game.Do ("0.3");
		Assert.Equal ("Pkt:1", sm.pktt.text);
		Assert.Equal (1, Game.Count ("bam"));
		Assert.Equal (0, Game.Count ("enemy") + Game.Count ("Bullet1"));
	}

	[Fact]
	public void EnemyFireCostsTheBaseFiveAHit () {
		Play ("2.1");
		sm.letShot = true;
		Game.Do ("2.5");
		// Eight hits of 5 bring health from 100 to 60, with one "bah" object for each hit.
		Assert.Equal (60, sm.zycieOO.value);
		Assert.Equal ("Health:60", sm.lif.text);
		Assert.Equal (8, Game.Count ("bah"));
	}

	[Fact]
	public void SecondAndThirdWavesComeAtEightAndThirteenPoints () {
		Play ("2.1");
		// Eight points bring the second wave; five more, 13 in all, bring the third.
		sm.ChangePkt (8);
		Game.Do ("0.1");
		Assert.Equal ("Second Wave", sm.wave.text);
		Game.Do ("2");
		// The second wave adds nine enemies and the third adds eleven.
		Assert.Equal (8 + 9, Game.Count ("enemy"));
		sm.ChangePkt (5);
		Game.Do ("0.1");
		Assert.Equal ("Third Wave", sm.wave.text);
		Game.Do ("2");
		Assert.Equal (8 + 9 + 11, Game.Count ("enemy"));
	}

	[Fact]
	public void SixteenPointsWin () {
		Play ("3");
		sm.ChangePkt (16);
		Game.Do ("0.1");
		Assert.Equal ("You won", sm.won.text);
		AssertEndMenu ();
		// Once the menu is back, the points are reset and the end panel is hidden.
		Assert.Equal ("Pkt:0", sm.pktt.text);
		Assert.False (sm.wonb.activeSelf);
	}

	[Fact]
	public void NoHealthLoses () {
		Play ("3");
		ost.life = 0;
		Game.Do ("0.1");
		Assert.Equal ("You lost", sm.won.text);
		// Losing shows "Health: 0" with a space, unlike the "Health:60" of play.
		Assert.Equal ("Health: 0", sm.lif.text);
		AssertEndMenu ();
		Assert.Equal (100, sm.zycieOO.value);
	}

	[Fact]
	public void AtTheEndKeyOnePlaysAgainAndKeyTwoQuits () {
		Play ("3");
		ost.life = 0;
		// Six seconds pass the end and bring the menu back, where key 1 plays again.
		Game.Do ("6");
		Game.Do ("0.02 Alpha1");
		Assert.False (sm.Pal.activeSelf || sm.lev.activeSelf);
		Game.Do ("1");
		Assert.Equal ("First Wave", sm.wave.text);
		Assert.Equal ("Pkt:0 Health:100", $"{sm.pktt.text} {sm.lif.text}");
		Assert.True (sm.cam.transform.position.y > 5);
		Game.Do ("2");
		sm.ChangePkt (16);
		Game.Do ("6");
		Assert.Equal ("You won", sm.won.text);
		Game.Do ("0.02 Alpha2");
		Assert.True (Application.quitting);
	}
}
