// The race's jobs (R1 to R13) and the rules they rest on, in "Night" and "Scene1".
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class RaceTests
{
	/// <summary>
	/// Prefix for commands sent to the race's game control script.
	/// </summary>
	const string Game = "GameControlScript.";
	/// <summary>
	/// Bike is looked up by name on each read, so X and Z follow the bike of whichever race was
	/// booted last.
	/// </summary>
	static float X { get { return Bike.transform.position.x; } }
	static float Z { get { return Bike.transform.position.z; } }
	/// <summary>
	/// The traffic pool of the road spawner. Tests pick vehicles by index: index 0 carries
	/// TranslateCar and index 1 carries TranslateCar1.
	/// </summary>
	static List<GameObject> Pool { get { return Engine.FindScript<TestClone>().CarsPool; } }
	/// <summary>
	/// 4.1 seconds covers the countdown to GO at three seconds plus the 1.1 seconds after which R1
	/// finds the controls shown.
	/// </summary>
	static void Go() { Do("wait 4.1"); }
	/// <summary>
	/// Turning off the bike's box collider lets it pass through traffic, so speed and position
	/// checks are not cut short by a crash.
	/// </summary>
	static void Ghost() { Bike.GetComponent<BoxCollider>().enabled = false; }
	/// <summary>
	/// Puts a vehicle at the road height the tests use and makes it active, so a pooled object can
	/// be placed in a lane on demand.
	/// </summary>
	static void Place(GameObject g, float x, float z)
	{
		g.transform.position = new Vector3(x, -3.097f, z);
		g.SetActive(true);
	}

	/// <summary>Rides up to 60 s until a junction piece of this name has been laid and destroyed; returns it.</summary>
	static GameObject RideUntilJunctionGone(List<GameObject> platforms, string name)
	{
		// While junction is null the loop keeps looking. After a match, the bool test uses Unity's
		// overload, which becomes false once the object is destroyed, and that ends the loop.
		GameObject junction = null;
		// The loop is capped at 3000 frames; if the piece never appears, the NotNull check below
		// fails.
		for (int i = 0; i < 3000 && (junction == null || junction); i++)
		{
			Engine.Frame();
			// ?? keeps the first match, because a destroyed Unity object is still a non-null
			// reference to ??, so the list is searched only until the piece is found.
			junction = junction ?? platforms.FirstOrDefault(p => p.name == name);
		}
		Assert.NotNull(junction);
		return junction;
	}

	[Fact]
	public void R1_CountdownThenTheControlsOfTheMode()
	{
		// Control 1 is tilt mode, and volume 1 keeps every sound on.
		Race("Night", 1, 1);
		Assert.Equal("3", Text("CountDownText"));
		Assert.True(Playing("Bike", "mount-bike"));
		Do("wait 1");
		Assert.Equal("2", Text("CountDownText"));
		Assert.True(Playing("Bike", "start-engine"));
		Assert.Contains("sound: CountDown (engine-start)", Said);
		Do("wait 2");
		Assert.Equal("GO!", Text("CountDownText"));
		Assert.False(Shown("EasyTouchAccl"));
		Do("wait 1.1");
		Assert.True(Shown("EasyTouchAccl") && Shown("EasyTouchBrake") && !Shown("leftBtn") && !Shown("rightBtn"));
		// Race boots a fresh save, so the same test can go on to check button mode.
		Race("Night", 2, 1);
		Go();
		Assert.True(Shown("leftBtn") && Shown("rightBtn") && !Shown("EasyTouchAccl"));
	}

	[Theory]
	[InlineData(0, 1, "HeavyBike")]
	[InlineData(1, 1, "HarleyBike")]
	[InlineData(1, 0, "HeavyBike")]
	public void R1_TheHarleyRidesOnlyWhenChosenAndBought(int inUse, int available, string rides)
	{
		// The Harley rides only when BikeInUse and BikeAvailable are both 1. The other two pairs
		// ride the Heavy, and exactly one of the two bikes is active.
		Race("Night", 1, 1, "BikeInUse", inUse, "BikeAvailable", available);
		Assert.True(Shown(rides));
		Assert.Single(new[] { "HeavyBike", "HarleyBike" }, Shown);
	}

	[Theory]
	[InlineData(0.1f, false)]
	[InlineData(0.5f, true)]
	public void R1_LowVolumesTurnEngineSoundsAndMusicOff(float volume, bool on)
	{
		// Volume 0.1 turns all three audio sources and the sound object off, while 0.5 leaves them
		// on.
		Race("Night", 1, volume);
		foreach (string s in new[] { "bikeSound", "BikeStartSound", "Music" }) Assert.Equal(on, Obj(s).GetComponent<AudioSource>().enabled);
		Assert.Equal(on, Shown("sound"));
	}

	[Fact]
	public void R2_ButtonModeSpeedsUpOneASecondUpToSixty()
	{
		Race("Night", 2, 1);
		Go();
		Ghost();
		// Two seconds in button mode add exactly 2 to the speed read at GO, one a second. The bike
		// must cover more than two seconds' worth at the starting speed.
		float z = Z, speed = Translate.speed;
		Do("wait 2");
		Assert.Equal(speed + 2, Translate.speed);
		Assert.True(Z - z > 2 * speed);
		Assert.Equal((int)Translate.speed + " Km/h", Text("SpeedText"));
		// The distance so far is under one unit and is shown with two decimals.
		Assert.Matches(@"^0\.\d\dKm$", Text("DistText"));
		// From 58, three seconds at one a second would reach 61, so reading exactly 60 shows the
		// cap.
		Translate.speed = 58;
		Do("wait 3");
		Assert.Equal(60, Translate.speed);
	}

	[Fact]
	public void R2_TiltModeEasesBackToFifteenAndScoresSpeedTimesTwo()
	{
		Race("Night", 1, 1);
		Go();
		Ghost();
		// In tilt mode, 20 eases down to about 15 within 2.5 seconds.
		Translate.speed = 20;
		Do("wait 2.5");
		Assert.InRange(Translate.speed, 14.95f, 15.05f);
		float score = Scores.Score;
		// At 15, one more second adds about 30 to the score, matching two points per unit of speed
		// each second.
		Do("wait 1");
		Assert.InRange(Scores.Score - score, 29.5f, 30.5f);
		Assert.Equal(((int)Scores.Score).ToString(), Text("ScoreText"));
	}

	[Fact]
	public void R3_AcceleratorAndBrakeKeepBetweenFifteenAndSixty()
	{
		Race("Night", 1, 1);
		Go();
		Ghost();
		// Holding the accelerator one second lifts speed from 15 into 22.4–22.9. Twenty more
		// seconds reach the 60 cap, and four seconds of braking bring it back down to about 15.
		Do("hold EasyTouchAccl", "wait 1");
		Assert.InRange(Translate.speed, 22.4f, 22.9f);
		Do("wait 20");
		Assert.InRange(Translate.speed, 59.9f, 60.2f);
		Do("release EasyTouchAccl", "hold EasyTouchBrake", "wait 4");
		Assert.InRange(Translate.speed, 14.6f, 15.01f);
	}

	[Fact]
	public void R4_TiltSteersToTheEdgeAndNoFurther()
	{
		Race("Night", 1, 1);
		Go();
		// A tilt of −0.6 for 0.4 seconds moves X above the 3.87 start and plays DriveLeft, so
		// negative tilt moves the bike toward larger x.
		Do("tilt -0.6", "wait 0.4");
		Assert.True(X > 3.87f);
		Assert.True(Playing("Bike", "DriveLeft"));
		float max = 0;
		// Over the next hundred frames the largest X must equal 9.5 exactly, so the bike stops at
		// the edge. checkAnimation is still false afterwards.
		for (int i = 0; i < 100; i++) { Engine.Frame(); max = System.Math.Max(max, X); }
		Assert.Equal(9.5f, max);
		Assert.False(collision.checkAnimation);
	}

	[Fact]
	public void R5_ButtonsSteerByTurnSpeedWithinTheirClamps()
	{
		Race("Night", 2, 1);
		Go();
		Ghost();
		// Half a second on the left button gives the expected X of 3.87 − 6 × 0.52 ≈ 0.75, within
		// 0.01. Two seconds on the right button then stop at 9.0, below tilt's 9.5.
		Do("hold leftBtn", "wait 0.5");
		Assert.InRange(X, 3.87f - 6 * 0.52f - 0.01f, 3.87f - 6 * 0.52f + 0.01f);
		Assert.True(Playing("HeavyBike", "DriveLeft"));
		Do("release leftBtn", "hold rightBtn", "wait 2");
		Assert.Equal(9.0f, X);
		Do("release rightBtn");
		// Setting a 30 degree roll and running one frame leaves a quaternion z of 0.15–0.16, about
		// 18 degrees (2·asin 0.155), so the roll is cut back at once.
		Bike.transform.rotation = Quaternion.Euler(0, 0, 30);
		Engine.Frame();
		Assert.InRange(Bike.transform.rotation.z, 0.15f, 0.16f);
	}

	[Fact]
	public void R6_TrafficDrivesOnAtEightAndComesBackAhead()
	{
		Race("Night", 1, 1);
		Go();
		Ghost();
		// Active vehicles and their z positions are saved before a second passes, so each one's
		// movement can be matched by index.
		GameObject[] cars = Pool.Where(c => c.activeSelf).ToArray();
		float[] z = cars.Select(c => c.transform.position.z).ToArray();
		Do("wait 1");
		Assert.Contains("sound: Spawner (traffic)", Said);
		// At least one vehicle moves exactly 8 along z in that second, after rounding to two
		// decimals.
		Assert.Contains(8f, cars.Select((c, i) => (float)System.Math.Round(c.transform.position.z - z[i], 2)));
		// After twenty seconds at full throttle, every active vehicle is less than 6 behind the
		// bike or ahead of it, and at least three are still active.
		Do("hold EasyTouchAccl", "wait 20");
		Assert.All(Pool.Where(c => c.activeSelf), c => Assert.True(c.transform.position.z > Z - 6));
		Assert.True(Pool.Count(c => c.activeSelf) >= 3);
	}

	[Fact]
	public void R6_ABusStopsAndACarSlowsTheVehicleBehindForTwoSeconds()
	{
		Race("Night", 1, 1);
		// Pool 4 and 0 share x 0.77, and pool 2 and 1 share x 7.37, with the second of each pair 5
		// behind. After one frame the rear ones are at speeds 0 and −6; two seconds later both are
		// back at −8.
		Place(Pool[4], 0.77f, 500);
		Place(Pool[0], 0.77f, 495);
		Place(Pool[2], 7.37f, 500);
		Place(Pool[1], 7.37f, 495);
		Engine.Frame();
		Assert.Equal(0, Pool[0].GetComponent<TranslateCar>().speed);
		Assert.Equal(-6, Pool[1].GetComponent<TranslateCar1>().speed);
		Do("wait 2");
		Assert.Equal(-8, Pool[0].GetComponent<TranslateCar>().speed);
		Assert.Equal(-8, Pool[1].GetComponent<TranslateCar1>().speed);
	}

	[Fact]
	public void R7_RoadPiecesMoveAheadAndAPassedJunctionIsDestroyed()
	{
		Race("Night", 1, 1);
		// Pieces are laid while the bike rides at full throttle until the named junction piece has
		// been destroyed.
		Go();
		Ghost();
		TestClone road = Engine.FindScript<TestClone>();
		Do("hold EasyTouchAccl");
		Assert.False(RideUntilJunctionGone(road.platforms, "E4New(Clone)"));
		// Every remaining piece lies at most 101 behind the bike (z + 40 + 61 ≥ Z), and the last
		// piece in the list is ahead of it.
		Assert.All(road.platforms, p => Assert.True(p.transform.position.z + 40 + 61 >= Z));
		Assert.True(road.platforms.Last().transform.position.z > Z);
		// A copied bridge put 50 behind the bike and inserted first in the list is destroyed
		// within 0.1 seconds.
		GameObject bridge = (GameObject)Object.Instantiate(Engine.Find("Bridge"));
		bridge.SetActive(true);
		bridge.transform.position = new Vector3(0, 0, Z - 50);
		road.platforms.Insert(0, bridge);
		Do("wait 0.1");
		Assert.False(bridge);
	}

	[Fact]
	public void R7_AtAJunctionASideVehiclePullsOutAndTheTurnTakesAVehicleLeft()
	{
		Race("Night", 1, 1);
		// A copied bridge placed 30 ahead before GO. After a tenth of a second exactly one of its
		// four side vehicles is active, within 8 of x = 0.
		GameObject junction = (GameObject)Object.Instantiate(Engine.Find("Bridge"));
		junction.transform.position = new Vector3(0, 0, Z + 30);
		junction.SetActive(true);
		Do("wait 0.1");
		GameObject[] side = new[] { "Bus", "Truck", "Bus1", "Truck1" }.Select(n => junction.transform.FindChild(n).gameObject).Where(g => g.activeSelf).ToArray();
		Assert.Single(side);
		Assert.True(System.Math.Abs(side[0].transform.position.x) < 8);
		Transform turn = junction.transform.FindChild("LeftTurn");
		// Pool car 0 is placed on the LeftTurn marker. Within a second its TranslateCar is
		// disabled, it has moved more than 3 toward −x, and it has turned.
		Place(Pool[0], turn.position.x, turn.position.z);
		Do("wait 1");
		Assert.False(Pool[0].GetComponent<TranslateCar>().enabled);
		Assert.True(Pool[0].transform.position.x < turn.position.x - 3);
		// Most of the way to 90 degrees about y, where the rotation's y is sin 45 degrees.
		Assert.True(Pool[0].transform.rotation.y > 0.5f);
	}

	[Fact]
	public void R8_CoinsLieAheadAndCountWhenRiddenThrough()
	{
		Race("Night", 1, 1);
		Go();
		List<GameObject> coins = Bike.GetComponent<DollarPickUp>().Dollars;
		// Four coins lie ahead at the start, and every coin sits at one of three lane x values.
		Assert.Equal(4, coins.Count(c => c.activeSelf && c.transform.position.z > Z));
		Assert.All(coins, c => Assert.Contains(c.transform.position.x, new[] { 0.12f, 3.87f, 7.75f }));
		Quaternion turn = coins[1].transform.rotation;
		// A coin moved just ahead of the bike in its lane is collected within 0.1 seconds. It is
		// then active more than 50 ahead, and coin 1's rotation has changed.
		coins[0].transform.position = new Vector3(3.87f, -2.77f, Z + 1.5f);
		Do("wait 0.1");
		Assert.Equal(1, DollarPickUp.DollarCount);
		Assert.Equal("1", Text("DollarText"));
		Assert.True(Shown("IncText"));
		Assert.Contains("sound: Bike (coin)", Said);
		Assert.True(coins[0].activeSelf && coins[0].transform.position.z > Z + 50);
		Assert.NotEqual(turn.z, coins[1].transform.rotation.z);
		// The increment text is hidden again within 0.6 seconds.
		Do("wait 0.6");
		Assert.False(Shown("IncText"));
	}

	[Fact]
	public void R9_PassingBesideAVehicleCountsACloseCall()
	{
		Race("Night", 1, 1);
		Go();
		// A car at x 0.77, eight ahead beside the bike's 3.87 lane, is passed within 1.5 seconds.
		// That counts one close call and shows the car text at full alpha, which is back at 0
		// after another 1.1 seconds.
		Place(Pool[0], 0.77f, Z + 8);
		Do("wait 1.5");
		Assert.Equal(1, CarHornScript.closecalls);
		Assert.Contains("sound: car(Clone) (horn)", Said);
		Assert.Equal(1, Obj("IncTextCar").GetComponent<TextMesh>().color.a);
		Assert.True(collision.checkAnimation);
		Do("wait 1.1");
		Assert.Equal(0, Obj("IncTextCar").GetComponent<TextMesh>().color.a);
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(100000, false)]
	public void R10_ACrashEndsTheRunAndSavesTheCoinsOnce(int highScore, bool beaten)
	{
		// The coin collected just before the crash turns 50 into 51. The run's score beats a high
		// score of 5, while 100000 is kept.
		Race("Night", 1, 1, "Coins", 50, "HighScore", highScore, "BtnSound", 1);
		Go();
		Bike.GetComponent<DollarPickUp>().Dollars[0].transform.position = new Vector3(3.87f, -2.77f, Z + 1.5f);
		// With the collider on, a car six ahead in the bike's own lane causes the crash.
		Place(Pool[0], 3.87f, Z + 6);
		Do("wait 0.5");
		Assert.False(collision.checkAnimation);
		Assert.True(Playing("Bike", "Crash"));
		Assert.Contains("vibrate", Said);
		Assert.Contains("sound: Bike (crash)", Said);
		// The car that was hit must not move during the next second.
		float z = Pool[0].transform.position.z;
		Do("wait 1");
		Assert.Equal(z, Pool[0].transform.position.z);
		Assert.True(Shown("GameOverPanel") && !Shown("GameControl") && !Shown("EasyTouchAccl"));
		int score = (int)Scores.Score;
		Assert.Equal((score.ToString(), "1", "0"), (Text("FinalScoreText"), Text("FinalCoinsText"), Text("CallsText")));
		Assert.Equal(51, Pref("Coins"));
		Assert.Equal(beaten ? score : highScore, Pref("HighScore"));
		// The car is moved far ahead for a frame and then onto the bike again. Coins still read 51
		// afterwards, so the run's coins are saved once.
		Place(Pool[0], 3.87f, Z + 100);
		Engine.Frame();
		Place(Pool[0], 3.87f, Z);
		Do("wait 2");
		Assert.Equal(51, Pref("Coins"));
	}

	[Fact]
	public void R11_PauseFreezesAndResumeRestoresTheControls()
	{
		Race("Night", 1, 1);
		Go();
		Do(Game + "Pause_Fnc");
		// Pausing sets timeScale to 0, and the bike's z stays the same over two waited seconds.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PausePanel") && !Shown("GameControl") && !Shown("EasyTouchAccl"));
		float z = Z;
		Do("wait 2");
		Assert.Equal(z, Z);
		Do(Game + "Resume_Fnc");
		Assert.True(Time.timeScale == 1 && Shown("EasyTouchAccl") && Shown("EasyTouchBrake") && !Shown("leftBtn"));
		Do(Game + "Pause_Fnc");
		// The confirm panel is opened and the pause panel hidden by hand, so that NO_Fnc can be
		// seen to return to the pause panel.
		Obj("RUSurePanel").SetActive(true);
		Obj("PausePanel").SetActive(false);
		Do(Game + "NO_Fnc");
		Assert.True(Shown("PausePanel") && !Shown("RUSurePanel"));
		Do(Game + "Restart_Fnc");
		// Restart loads Night again, so a second load line for that scene appears.
		Assert.Equal(2, Said.Count(s => s == "scene loaded: Night"));
		// Each way of leaving gets its own fresh race, because the first one already leaves the
		// scene.
		foreach (string leave in new[] { Game + "GotoMainMenu_Fnc", Game + "Yes_Fnc", "key escape" })
		{
			Race("Night", 1, 1);
			Do(leave);
			Assert.Equal("MainMenu", Engine.sceneName);
		}
	}

	[Fact]
	public void R11_ResumeShowsTheSteeringButtonsInButtonModeAndElseThePedals()
	{
		Race("Night", 2, 1);
		Go();
		Do(Game + "Pause_Fnc", Game + "Resume_Fnc");
		Assert.True(Shown("leftBtn") && Shown("rightBtn") && !Shown("EasyTouchAccl") && !Shown("EasyTouchBrake"));
		// Control 0 also gets the pedals on resume, so only mode 2 shows the steering buttons.
		Race("Night", 0, 1);
		Go();
		Do(Game + "Pause_Fnc", Game + "Resume_Fnc");
		Assert.True(Shown("EasyTouchAccl") && Shown("EasyTouchBrake") && !Shown("leftBtn"));
	}

	[Fact]
	public void R12_IntroPoliceChaseCamerasAndStartScreen()
	{
		Race("Night", 1, 1);
		Go();
		Ghost();
		// At GO the bike camera is on. Two seconds later the police camera has taken over, the
		// siren has sounded, and the police car trails the bike by 4.5 to 10 with its collider
		// off.
		Assert.True(Shown("BikeCamera") && !Shown("PoliceCamera"));
		Do("wait 2");
		Assert.True(Shown("PoliceCamera") && !Shown("BikeCamera"));
		Assert.Contains("sound: PoliceCar (siren)", Said);
		GameObject police = Obj("PoliceCar");
		Assert.InRange(Z - police.transform.position.z, 4.5f, 10);
		Assert.False(police.GetComponent<BoxCollider>().enabled);
		bool[] lights = new bool[2];
		// Sixty frames record whether the light was seen on and seen off, and both must happen.
		for (int i = 0; i < 60; i++) { Engine.Frame(); lights[Obj("PoliceCarLight1").activeSelf ? 1 : 0] = true; }
		Assert.True(lights[0] && lights[1]);
		// The start screen still exists after the chase checks and is gone three seconds later.
		Assert.NotNull(Engine.Find("StartScreen"));
		Do("wait 3");
		Assert.Null(Engine.Find("StartScreen"));
		// With the collider back on and speed held at 8, three seconds pass and checkAnimation is
		// still false.
		Bike.GetComponent<BoxCollider>().enabled = true;
		Translate.speed = 8;
		Do("wait 3");
		Assert.False(collision.checkAnimation);
	}

	[Fact]
	public void R13_TheHeavyShowsTheSavedColour()
	{
		// HeavyColor 2 selects BlueBike here, next to 0 for Yellow and 1 for Red in the menu
		// tests.
		Race("Night", 1, 1, "HeavyColor", 2);
		Do("wait 0.1");
		Assert.Equal("BlueBike", Obj("HeavyBike").GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void Scene1_DestroyCarAndTimerCloneKeepTrafficAndRoadAhead()
	{
		// Scene1 runs DestroyCar and TimerClone. Six obstacle cars start ahead, each with
		// |rotation.y| of 1, meaning turned 180 degrees about y, except "car 4(Clone)" at 0.
		Race("Scene1", 1, 1);
		List<GameObject> cars = Engine.FindScript<DestroyCar>().Cars_Hurdle;
		Assert.Equal(6, cars.Count(c => c.activeSelf && c.transform.position.z > Z));
		Assert.All(cars, c => Assert.Equal(c.name == "car 4(Clone)" ? 0f : 1f, System.Math.Abs(c.transform.rotation.y), 3));
		Go();
		Ghost();
		TimerClone road = Engine.FindScript<TimerClone>();
		Do("hold EasyTouchAccl");
		// After the junction piece is destroyed, every obstacle car is less than 10 behind the
		// bike or ahead of it.
		Assert.False(RideUntilJunctionGone(road.platforms, "E4(Clone)"));
		Assert.All(cars, c => Assert.True(c.transform.position.z > Z - 10));
	}
}
