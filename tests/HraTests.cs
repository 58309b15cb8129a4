/*
 * Plays whole rounds through Engine.Frame and checks the game's state after each step. Each test
 * gets a new instance, so the field initializer lays out a fresh scene and the constructor then
 * drops any saved best score. Tap, Swipe and Wait turn touches into frames, and Dobeh and Prohra
 * build on them to finish balls and rounds. Tests read state through the Menu's fields, the ball's
 * clips and the objects found by name.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game as the start loads it. One class, so that tests sharing the engine's statics run in turn.
/// </summary>
public class HraTests
{
	readonly Menu menu = Scena.Nacti();

	public HraTests()
	{
		PlayerPrefs.DeleteAll();
	}

	static void Wait(int frames)
	{
		for (; frames > 0; frames--)
		{
			Engine.Frame(false, false, Input.mousePosition.x, Input.mousePosition.y);
		}
	}

	static void Tap(int x, int y)
	{
		Engine.Frame(true, false, x, y);
		Engine.Frame(false, true, x, y);
	}

	/// <summary>
	/// Press at from, one frame at each x in to, then release at the last x, all at y 200.
	/// Swipe(300, 259) moves the touch 41 px left, which the asserts show moves the ball down one
	/// lane, while 40 px in Swipe(300, 260) does not.
	/// </summary>
	static void Swipe(int from, params int[] to)
	{
		Engine.Frame(true, false, from, 200);
		foreach (var x in to)
		{
			Engine.Frame(false, false, x, 200);
		}
		Engine.Frame(false, true, to[^1], 200);
	}

	static void NovaHra() => Tap(240, 500);
	static kulicka Kulicka => (kulicka)GameObject.Find("Kulicka").GetComponent(typeof(kulicka));
	static AnimationState Klip(string name) => GameObject.Find("Kulicka").animation[name];
	static string PlPa => GameObject.Find("PlPa").renderer.material.name;
	static bool VeHre => GameObject.Find("Camera2").transform.position.x == 1000;
	AnimationState Draha => Klip(Scena.klipy[menu.pozice - 1]);

	/// <summary>
	/// Draha is read anew each frame, so a lane change during the wait switches the clip being
	/// watched.
	/// </summary>
	void AzDoCasu(float cas)
	{
		while (Draha.time <= cas)
		{
			Wait(1);
		}
	}

	/// <summary>
	/// Gives the ball its lane's colour or another, then runs frames until it is scored.
	/// </summary>
	void Dobeh(bool zasah)
	{
		// pozice % 3 + 1 always differs from pozice: 1 gives 2, 2 gives 3, 3 gives 1.
		Kulicka.barva = zasah ? menu.pozice : menu.pozice % 3 + 1;
		var koule = menu.spravne + menu.spatne;
		while (menu.spravne + menu.spatne == koule)
		{
			Wait(1);
		}
	}

	void Prohra()
	{
		for (var i = 0; i < 5; i++)
		{
			Dobeh(false);
		}
		// One more frame lets the fifth miss end the round, as FifthMissEndsRound checks.
		Wait(1);
	}

	[Fact]
	public void RoundStarts()
	{
		Wait(1);
		Assert.InRange(Kulicka.barva, 1, 3);
		Assert.Equal(Scena.klipy[Kulicka.barva - 1], GameObject.Find("Kulicka").renderer.material.name);
		Assert.Equal(2, menu.pozice);
		Assert.True(Klip("zelena").time > 0);
		Assert.Equal(0, Klip("cervena").time);
		Assert.Equal("Main Menu", menu.googleAnalytics.lastScreen);
	}

	[Fact]
	public void SwipeMovesBallOneLaneAtSameTimeAndSpeed()
	{
		NovaHra();
		AzDoCasu(0.2f);
		Swipe(300, 259);
		Assert.Equal(1, menu.pozice);
		// Only the playing clip advances, so zelena stays at the time of the switch while cervena
		// runs on two frames of rychlost / 60.
		Assert.Equal(Klip("zelena").time + 2 * menu.rychlost / 60, Klip("cervena").time, 5);
		Assert.Equal(menu.rychlost, Klip("cervena").speed);
		Swipe(200, 241);
		Assert.Equal(2, menu.pozice);
	}

	[Fact]
	public void SteeringOnlyInWindowPast40PxOneLaneATouchWithinLanes()
	{
		NovaHra();
		Swipe(300, 200);
		Assert.Equal(2, menu.pozice);
		AzDoCasu(0.2f);
		Swipe(300, 260);
		Assert.Equal(2, menu.pozice);
		Swipe(100, 200);
		Swipe(100, 200);
		Assert.Equal(3, menu.pozice);
		Swipe(400, 300, 200, 100);
		Assert.Equal(2, menu.pozice);
		Swipe(300, 200);
		Swipe(300, 200);
		Assert.Equal(1, menu.pozice);
		AzDoCasu(0.9f);
		Swipe(100, 200);
		Assert.Equal(1, menu.pozice);
		Prohra();
		Tap(100, 100);
		Assert.True(menu.PrstNaDispleji);
	}

	[Fact]
	public void EachBallIsScored()
	{
		NovaHra();
		Dobeh(true);
		Assert.Equal("HRA - Skore: 1", menu.googleAnalytics.lastScreen);
		Assert.Equal(0.102f, menu.rychlost, 5);
		Dobeh(false);
		Wait(1);
		Assert.Equal(("1", "1"), (Scena.Text("spravne"), Scena.Text("spatne")));
	}

	[Fact]
	public void ScoredPast095AndNextBallStartsInLane2AtTime0()
	{
		NovaHra();
		AzDoCasu(0.2f);
		Swipe(300, 200);
		Kulicka.barva = 1;
		AzDoCasu(0.95f);
		Assert.Equal(0, menu.spravne);
		Wait(1);
		Assert.Equal((1, 0, 2), (menu.spravne, menu.spatne, menu.pozice));
		Assert.InRange(Klip("zelena").time, 0, 0.002f);
	}

	[Fact]
	public void FifthMissEndsRound()
	{
		NovaHra();
		Dobeh(true);
		Dobeh(true);
		for (var i = 0; i < 4; i++)
		{
			Dobeh(false);
		}
		Wait(1);
		Assert.True(VeHre);
		Dobeh(false);
		Wait(1);
		Assert.False(VeHre);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("2", Scena.Text("skore"));
		Assert.Equal(2, PlayerPrefs.GetInt("JB-MaxSkore"));
		Assert.Equal((0, 0, 2, 0.4f, true), (menu.spravne, menu.spatne, menu.pozice, menu.rychlost, menu.zamceno));
		Assert.Equal("HRA - Pauza", menu.googleAnalytics.lastScreen);
	}

	[Fact]
	public void BestScoreIsNeverLoweredAndOutlivesLoading()
	{
		NovaHra();
		Dobeh(true);
		Prohra();
		NovaHra();
		Prohra();
		Assert.Equal("1", Scena.Text("mskore"));
		Scena.Nacti();
		Wait(1);
		Assert.Equal("1", Scena.Text("mskore"));
	}

	[Fact]
	public void PauseFreezesRoundUntilResumed()
	{
		NovaHra();
		AzDoCasu(0.3f);
		// In the game view Camera2 is at x 1000, so this tap lands on PlPa at 1380.
		Tap(380, 740);
		var cas = Klip("zelena").time;
		Assert.Equal(("Zastaveno", 0f), (PlPa, Time.timeScale));
		Swipe(300, 200);
		// With timeScale 0, deltaTime is 0, so no clip advances.
		Wait(100);
		Assert.Equal((cas, 2), (Klip("zelena").time, menu.pozice));
		Tap(380, 740);
		Assert.Equal(("Spusteno", 1f), (PlPa, Time.timeScale));
		Assert.True(Klip("zelena").time > cas);
	}

	[Fact]
	public void NewGameAnswersInMenuViewWhereShareAndMissedTapsDoNothing()
	{
		NovaHra();
		Prohra();
		Tap(240, 400);
		Tap(50, 50);
		Assert.Equal((false, 0f, true), (VeHre, Time.timeScale, menu.zamceno));
		NovaHra();
		Assert.Equal((true, 1f, false), (VeHre, Time.timeScale, menu.zamceno));
		Tap(240, 300);
		Assert.True(Application.isPlaying);
	}

	[Fact]
	public void QuitEndsAndPlPaAnswersOnlyInGameView()
	{
		// Before NovaHra the camera is where taps reach the menu buttons, so this tap misses PlPa
		// at x 1380, and the tap on Ukoncit below quits.
		Tap(380, 740);
		Assert.Equal("Spusteno", PlPa);
		Tap(240, 300);
		Assert.False(Application.isPlaying);
	}
}
