/*
 * Plays the game's jobs end to end through the Play base class. Each test starts a scene,
 * sometimes with saved PlayerPrefs lines, drives it with Run commands (button names, "wait"
 * seconds, "tilt", "hold", "press" and "release") and then checks the returned screen text, the
 * printed log, saved values and the game's static fields. Statics such as
 * LoadingScript.leveltoload and MainMenu.selectedcar are set before Start so that the scene reads
 * them when it opens. Traffic and coins are placed with Spawn at chosen lanes and distances from
 * the player, so collisions and close calls happen within a known wait.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test a job of the game, each played from where a player starts it.
/// </summary>
public class Jobs : Play
{
	[Fact]
	public void SplashShowsStartAppWithNoInterstitialAndOpensTheMenuAfterTwoSeconds()
	{
		// Scene 5 is the splash. No lines are saved, so PlayerPrefs starts empty.
		Start(5);
		Assert.Contains("ad: StartApp ad shown\nad: StartApp ad loaded", Printed);
		// The splash must still be up at 1.9 seconds and gone by 2.0, so the switch to the menu
		// falls between the two waits.
		Assert.Contains("scene 5", Run("wait 1.9"));
		Assert.Contains("scene 0", Run("wait 0.1"));
	}

	[Theory]
	[InlineData(0, "ad: AdMob interstitial shown\nad: AdMob interstitial loaded")]
	[InlineData(1, "ad: StartApp ad shown\nad: StartApp ad loaded")]
	public void LoadingScreenShowsAdMobOnlyWhenLoadedThenLoadsTheLevel(int from, string ad)
	{
		// Set before Start so the loading scene has a level to load when it is opened directly
		// (from is 1). From the menu, SelectDesert is expected to lead to scene 3 as well.
		LoadingScript.leveltoload = 3;
		MainMenu.selectedcar = 1;
		Start(from);
		// Starting at the menu lets it start the ad networks and load the interstitial (see the
		// menu test), and the loading screen then shows that interstitial. Started directly at
		// scene 1, the loading screen shows the other network's ad instead.
		if (from == 0)
		{
			Run("SelectDesert");
		}
		// The loading screen holds for about two seconds: it is still scene 1 at 1.9 s, and the
		// target level is up 0.2 s later.
		Assert.Contains("scene 1", Run("wait 1.9"));
		Assert.Contains(ad, Printed);
		Assert.Contains("scene 3", Run("wait 0.2"));
	}

	[Fact]
	public void MenuStartsTheAdNetworksAndShowsBankedPoints()
	{
		// 1234 banked points must show on the points label as soon as the menu opens.
		Start(0, "POINTS=1234");
		var menu = Find<MainMenu>();
		Assert.Contains("pointsLabel: 1234 Points", Game.Screen());
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// Read before any wait, the speed bar is expected at 0.05 to three decimals, below the
		// 0.20 it reaches after two seconds in the showroom test.
		Assert.Equal(0.05f, menu.speedSprite.fillAmount, 3);
		// Each ad start-up line must appear in the log. Their order among themselves is not
		// checked.
		foreach (var line in new[] { "AdMob started", "AdMob interstitial loaded", "Unity Ads started", "Heyzap started", "AppLovin started", "StartApp splash shown", "AdMob banner shown" })
		{
			Assert.Contains("ad: " + line, Printed);
		}
	}

	[Fact]
	public void ShowroomGoesThroughTheCarsWithTheirStatsAndPrices()
	{
		Start(0);
		// On the first car, Previouscar is expected to change nothing, so a single Nextcar reaches
		// the second car.
		Assert.Contains("carNameLabel: AUDI", Run("PlayGameButton", "Previouscar", "Nextcar"));
		// The two-second wait lets the stat bars ease to their values. With nothing saved, the
		// first car shows the next arrow and SELECT.
		var screen = Run("Previouscar", "wait 2");
		Assert.Contains("carNameLabel: HONDA\nnextSprite: B_Next\nspeedSprite: 0.20\naccelerationSprite: 0.40\nhandlingSprite: 0.40\nbrakesSprite: 0.20\nunlockLabel: SELECT\n", screen);
		// With nothing saved, cars two to five are locked. Each shows UNLOCK, LOCKED and its
		// price, rising from 50,000 to 500,000.
		foreach (var (car, price) in new[] { ("AUDI", "50,000"), ("BMW", "100,000"), ("TOYOTA", "200,000"), ("NISSAN", "500,000") })
		{
			screen = Run("Nextcar", "wait 5");
			Assert.Contains("carNameLabel: " + car, screen);
			Assert.Contains("unlockLabel: UNLOCK\nlockedLabel: LOCKED\nunlockPrice: " + price, screen);
		}
		// On the last car the previous arrow shows, and its stats read 0.80, 0.60, 0.80 and 0.60.
		Assert.Contains("previousSprite: B_Previous\nspeedSprite: 0.80\naccelerationSprite: 0.60\nhandlingSprite: 0.80\nbrakesSprite: 0.60\n", screen);
		// A further Nextcar on the last car must leave the showroom on that car.
		Assert.Contains("brakesSprite: 0.60", Run("Nextcar", "wait 1"));
		// With the fifth car shown, the menu camera's x is expected at 50, and the showroom car
		// has turned away from a y angle of 0.
		Assert.Equal(50f, Find<MainMenu>().mainCamera.transform.position.x, 1);
		Assert.NotEqual(0f, Object.FindObjectsOfType<CarMovementMainMenu>()[0].transform.localEulerAngles.y);
	}

	[Fact]
	public void UnlockSpendsThePriceOrShowsTheErrorAndSpendsNothing()
	{
		// 60,000 points buy the second car at 50,000 and leave 10,000, which is short of the third
		// car's 100,000.
		Start(0, "POINTS=60000");
		Assert.Contains("unlockLabel: SELECT", Run("PlayGameButton", "Nextcar", "SelectButton"));
		Assert.Equal(10000, PlayerPrefs.GetInt("POINTS"));
		Assert.Equal(1, PlayerPrefs.GetInt("CAR2"));
		// A failed unlock must leave both the points and the CAR3 flag untouched.
		Assert.Contains("errorLabel: NOT ENOUGH POINTS", Run("Nextcar", "SelectButton"));
		Assert.Equal(10000, PlayerPrefs.GetInt("POINTS"));
		Assert.Equal(0, PlayerPrefs.GetInt("CAR3"));
	}

	[Fact]
	public void AnOwnedCarAndATrackStartThatRun()
	{
		// CAR2=1 marks the second car as owned, so SelectButton chooses it without spending
		// anything and opens the track panel.
		Start(0, "CAR2=1");
		Assert.Contains("panels: envSelectionPanel\n", Run("PlayGameButton", "Nextcar", "SelectButton", "wait 1"));
		Assert.Equal(2, MainMenu.selectedcar);
		// After its loading time, choosing the city track must put the second car's player object
		// in the scene and load level 4.
		Assert.Contains("Player car2", Run("SelectCity", "wait 2.1"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void MenuPanelsSwitchAndTheQuitPanelQuits()
	{
		Start(0);
		// Each panel change is read after a one-second wait, which lets the switch run to its end
		// before the listed panels are checked.
		Assert.Contains("panels: carSelectionPanel\n", Run("PlayGameButton", "wait 1"));
		Assert.Contains("panels: carSelectionPanel\n", Run("SelectButton", "BackToCarSelection", "wait 1"));
		Assert.Contains("ad: AdMob interstitial shown\nad: AdMob interstitial loaded", Printed);
		Assert.Contains("panels: mainPanel\n", Run("BackToMain", "wait 1"));
		// Escape on the main panel opens the quit panel on top of it rather than replacing it.
		Assert.Contains("panels: mainPanel quitgamePanel\n", Run("press Escape", "wait 1"));
		Assert.Contains("panels: mainPanel\n", Run("QuitGameNoButton", "wait 1"));
		// The more-games and rate-us buttons each print the store page they open. The yes button
		// sets Engine.quit through Application.Quit.
		Run("MoreGamesButton", "RateUsButton", "QuitGameYesButton");
		Assert.Contains("open page: https://play.google.com/store/apps/developer?id=ExampleGameStudio\n", Printed);
		Assert.Contains("open page: https://play.google.com/store/apps/details?id=com.example.turboracer\n", Printed);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RunStartTurnsOnTheChosenCarWithFullHealthAndBankedPoints()
	{
		// Car 3 is chosen and CAR5 is marked owned. 500 banked points leave 49,500 to the next
		// unlock, so owning car 5 does not move the target off car 2's 50,000.
		var general = Track(3, "POINTS=500", "CAR5=1");
		// Only car3 is active, and VRcam3 is on rather than VRcam1.
		Assert.Equal(new[] { false, false, true, false, false }, new[] { general.car1, general.car2, general.car3, general.car4, general.car5 }.Select(c => c.activeSelf));
		Assert.True(general.VRcam3.activeSelf);
		Assert.False(general.VRcam1.activeSelf);
		// A run starts with three health and no close calls.
		Assert.Equal((3, 0), (General.carhealth, General.closeCalls));
		Assert.Contains("ad: AdMob banner removed", Printed);
		var screen = Game.Screen();
		Assert.Contains("remainigLabel: \nnextunlockLabel: 49500\n", screen);
		// Before Playgamebutton the start panel sits over the controls. After it, only the
		// controls panel remains and time runs at scale 1.
		Assert.Contains("panels: controlspanel playGamepanel\n", screen);
		Assert.Contains("panels: controlspanel\n", Run("Playgamebutton", "wait 1"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TiltRacesBrakesAndSteersAndPausingStopsTheCar()
	{
		// Car 1 on the forest track. Tilt z works the pedals and tilt x steers, as the following
		// steps show.
		Track(1);
		var car = Find<PlayerControls>();
		// A forward tilt of 0.5 is expected to give a speed of 0.304 after one frame, an engine
		// pitch of 1.5 and the chassis animation.
		Run("tilt 0 0 0.5");
		Assert.Equal(0.304f, car.speed, 4);
		Assert.Equal((1.5f, "chasisAnimation"), (car.engineSound.pitch, car.chasis.GetComponent<Animation>().playing));
		// Five seconds of forward tilt must bring the speed to maxspeed.
		Run("wait 5");
		Assert.Equal(car.maxspeed, car.speed, 2);
		// Sideways tilt while racing starts the skid sound and the skid trail, and turns the
		// steering wheel and the car body by the angles below.
		Run("tilt 0.5 0 0.5");
		Assert.True(car.skidSound.isPlaying && car.leftSkidMark.GetComponent<TrailRenderer>().enabled);
		Assert.Equal(new Vector3(9, 0, -15), car.steeringWheel.transform.localEulerAngles);
		Assert.Equal(new Vector3(0, 7.5f, 7.5f), car.car.transform.localEulerAngles);
		// A backward tilt brakes: the brake sound and lights come on and the skid stops. Half a
		// second later the speed is near minspeed.
		Run("tilt 0 0 -0.5");
		Assert.True(car.brakes.isPlaying && car.brakeLights.activeSelf);
		Assert.False(car.skidSound.isPlaying);
		Run("wait 0.5");
		Assert.Equal(car.minspeed, car.speed, 1);
		var x = car.transform.position.x;
		// Holding A for one second is expected to move the car about five units to the left.
		Run("hold A", "wait 1", "release A");
		Assert.Equal(x - 5f, car.transform.position.x, 0);
		// With level tilt, releasing both on-screen pedals turns off the brake lights and sound
		// and returns the pitch to 1.
		Run("tilt 0 0 0", "OnRaceRelease", "OnBrakeRelease");
		Assert.False(car.brakeLights.activeSelf || car.brakes.isPlaying);
		Assert.Equal(1f, car.engineSound.pitch);
		// Pressing both pedals together is expected to raise the pitch and light the brakes at the
		// same time.
		Run("OnRacePress", "OnBrakePress");
		Assert.True(car.engineSound.pitch == 1.5f && car.brakeLights.activeSelf);
		var z = car.transform.position.z;
		// Pausing must freeze the car: its z after a second of waiting equals its z before.
		Run("PauseButton", "wait 1");
		Assert.Equal(z, car.transform.position.z);
	}

	[Fact]
	public void MainCameraFollowsAndTheCameraButtonsSwapViews()
	{
		var general = Track(1);
		// After one second the main camera sits 17 units behind car 1, to the nearest unit.
		Run("wait 1");
		Assert.Equal(general.car1.transform.position.z - 17f, general.mainCamera.transform.position.z, 0);
		// CameraChange and ChangeCamera toggle the chassis view and the interior view. Which
		// cameras are on is read from the screen's cameras line.
		Assert.Contains("cameras: chasisCamera VRcam1", Run("CameraChange"));
		var screen = Run("ChangeCamera");
		Assert.Contains("interiorButton: B_Exterior\ncameras: chasisCamera interiorCamera VRcam1", screen);
		// In the interior view the camera button is hidden and the chassis object is turned off.
		Assert.DoesNotContain("cameraButton", screen);
		Assert.False(general.selectedcarobject.chasis.activeSelf);
		Assert.Contains("cameras: chasisCamera interiorCamera", Run("CameraChange"));
		// Leaving the interior view and then the chassis view brings back the main camera and both
		// buttons.
		Assert.Contains("cameraButton: B_Camera\ninteriorButton: B_Interior\ncameras: mainCamera VRcam1", Run("ChangeCamera", "CameraChange"));
		var viewport = Find<UIViewport>().GetComponent<Camera>();
		Assert.Equal((0.14f, 0.4f, 0.24f, 0.4f, 0.4f), (viewport.rect.x, viewport.rect.y, viewport.rect.width, viewport.rect.height, viewport.orthographicSize));
	}

	[Fact]
	public void TrafficTrucksAndCoinsSpawnAheadAndExtraTrafficBehindWhenSlow()
	{
		// Within two seconds a truck is expected in lane 5.5 no more than about 200 ahead, with
		// othertimer near 2.
		var general = Track(1);
		var spawning = Find<TrafficSpawning>();
		Run("wait 2");
		Assert.Contains(Tagged("TrafficCars"), t => t.name == "truck" && t.transform.position.x == 5.5f && t.transform.position.z < 201f);
		Assert.Equal(2f, spawning.othertimer, 1);
		// After six more seconds, one ordinary car is more than 100 ahead. It must sit in one of
		// the xarray lanes, 200 ahead of the player, with timer near 4, the interval Rules expects
		// at speed 0.3.
		Run("wait 6");
		var traffic = Tagged("TrafficCars").Concat(Tagged("SpecialTraffic")).Single(t => t.name != "truck" && t.transform.position.z > general.car1.transform.position.z + 100);
		Assert.Contains(traffic.transform.position.x, spawning.xarray);
		Assert.Equal(general.car1.transform.position.z + 200f, traffic.transform.position.z, 0);
		Assert.Equal(4f, spawning.timer, 1);
		// Lowering health to 2 lets a health coin spawn. Within ten seconds exactly one must
		// exist, at the distance derived from zValue and timerhealth.
		General.carhealth = 2;
		Run("wait 10");
		var coin = Tagged("HealthCoin").Single();
		Assert.Equal(spawning.zValue + 250f + 10f * (10f - spawning.timerhealth), coin.transform.position.z, 0);
	}

	[Fact]
	public void TrafficChangesLaneAfterItsForwardTriggerAndHonksAndTrafficCrashesRemoveEachOther()
	{
		var general = Track(1);
		var traffic = Find<TrafficSpawning>().trafficCarsArray;
		// The slow car and a second car six units ahead share lane -2, which sets off the slow
		// car's forward trigger. The two cars in lane 5.5, one unit apart, are placed to crash
		// into each other.
		var slow = Spawn(traffic[0], -2, 150);
		Spawn(traffic[1], -2, 156);
		var crash = Spawn(traffic[2], 5.5f, 100);
		Spawn(traffic[3], 5.5f, 101);
		var movement = slow.GetComponent<TrafficCarsMovement>();
		Run("wait 1");
		Assert.Equal(-2f, slow.transform.position.x);
		// The indicator watched is the one on the side of the chosen target lane.
		var toward = movement.targetposition > -2f ? movement.indicatorRight : movement.indicatiorLeft;
		var lit = new HashSet<bool>();
		// Thirty frames of 0.02 s span 0.6 s. The indicator must be seen both on and off within
		// them, so it blinks.
		for (int frame = 0; frame < 30; frame++)
		{
			Run("wait 0.02");
			lit.Add(toward.activeSelf);
		}
		Assert.Equal(2, lit.Count);
		Run("wait 2");
		// Two seconds later the car has reached a lane next to -2, its indicators are off, and the
		// chassis plays a turn animation.
		Assert.Contains(slow.transform.position.x, new[] { 2f, -5.5f });
		Assert.False(movement.indicatorRight.activeSelf || movement.indicatiorLeft.activeSelf);
		Assert.StartsWith("TrafficTurn", movement.chasis.GetComponent<Animation>().playing);
		// By now the overlapping pair in lane 5.5 must have removed each other.
		Assert.False(crash.activeInHierarchy);
		// A car placed 10 ahead of the player in lane 2 is expected to sound the horn within a
		// second.
		Spawn(traffic[2], 2, general.car1.transform.position.z + 10);
		Run("wait 1");
		Assert.Contains("sound: horn", Printed);
	}

	[Fact]
	public void HittingTrafficCostsHealthAndACoinGivesItBack()
	{
		var general = Track(1);
		var spawning = Find<TrafficSpawning>();
		var car = general.car1.transform;
		// Template 4 placed 6 ahead at x 0 hits within a second, costing one health and leaving no
		// special traffic.
		Spawn(spawning.trafficCarsArray[4], 0, car.position.z + 6);
		var screen = Run("wait 1");
		Assert.Equal(2, General.carhealth);
		Assert.Empty(Tagged("SpecialTraffic"));
		Assert.Contains("sound: carImpact", Printed);
		// Health 2 of 3 shows as a bar fill of 0.67.
		Assert.Contains("healthSprite: 0.67", screen);
		// A coin 3 ahead is picked up within 0.2 s. It gives the health back to 3 and is removed.
		Spawn(spawning.healthcoin, 0, car.position.z + 3);
		Run("wait 0.2");
		Assert.Equal(3, General.carhealth);
		Assert.Empty(Tagged("HealthCoin"));
		Assert.Contains("sound: coinsound", Printed);
	}

	[Fact]
	public void TrafficPassingCloseShowsTheRisingLabelAndCounts()
	{
		var general = Track(1);
		// A car 10 ahead in lane 2 sits beside the player's line rather than in it, so it passes
		// close.
		Spawn(Find<TrafficSpawning>().trafficCarsArray[0], 2, general.car1.transform.position.z + 10);
		var screen = Run("wait 0.8");
		// After 0.8 s the label is still rising, and its trailing number must be between 20 and
		// 79. Rules checks that the rise runs from 20 to 80.
		Assert.Matches("closeCallLabel: CLOSE CALL at 100 ([2-7][0-9])\n", screen);
		// One close call counts once and takes 100 off the 50,000 still needed.
		Assert.Equal((1, 49900), (General.closeCalls, General.nextCartoUnlock));
		// A second later the label is gone.
		Assert.DoesNotContain("closeCallLabel", Run("wait 1"));
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 2)]
	[InlineData(3, 5)]
	[InlineData(4, 8)]
	[InlineData(5, 0)]
	public void HudShowsMetersKilometersSpeedAndPointsStillNeeded(int car, int multiplier)
	{
		// The points still needed are 50,000 minus the 1,000 banked minus the rounded meters times
		// the car's multiplier. For car 2 at 300 meters that is 50,000 − 1,000 − 600 = 48,400. For
		// car 5 the label is expected to be empty.
		var general = Track(car, "POINTS=1000");
		var screen = Run("wait 2");
		var controls = general.selectedcar.GetComponent<PlayerControls>();
		// General reads the car before it moves by speed in the same frame.
		var z = general.selectedcar.transform.position.z - controls.speed;
		// Speed shows times 100 with no decimals, distance in kilometers to two places, and level
		// points as the rounded meters.
		Assert.Contains("speedLabel: " + (controls.speed * 100).ToString("0") + "\ndistanceCoveredLabel: " + (z / 1000).ToString("F2") + "\nlevelpointsLabel: " + Mathf.RoundToInt(z), screen);
		Assert.Contains("nextunlockLabel: " + (multiplier == 0 ? "" : (50000 - 1000 - Mathf.RoundToInt(z) * multiplier).ToString()) + "\n", screen);
	}

	[Fact]
	public void GameOverRequestsTheAdOnceThenBanksAndReloads()
	{
		// Three hits cost all three health. The half-second waits let each hit land before the
		// next car is placed.
		var general = Track(2, "POINTS=100");
		var traffic = Find<TrafficSpawning>().trafficCarsArray[0];
		for (int hit = 0; hit < 3; hit++)
		{
			Spawn(traffic, 0, general.car2.transform.position.z + 6);
			Run("wait 0.5");
		}
		var screen = Run("wait 1");
		Assert.Contains("gameoverpanel", screen);
		// The game-over ad request must be printed exactly once, even though frames keep running
		// afterwards.
		Assert.Single(Printed.Split('\n'), "ad: Vast3D requested by vs2");
		var meters = Mathf.RoundToInt(general.car2.transform.position.z);
		// Car 2's multiplier is 2, plus 100 for each close call. For example, 150 meters and one
		// close call score 400.
		var score = meters * 2 + General.closeCalls * 100;
		// Closing the ad shows the score panel and banks the score onto the 100 already saved.
		screen = Run("ContinueCrossButton");
		Assert.Contains("distancelabel: " + meters + " METERS\npointslabel: " + score + " POINTS\nnoOfCloseCalls: " + General.closeCalls + "\ncloseCallsBonus: " + General.closeCalls * 100, screen);
		Assert.Equal(100 + score, PlayerPrefs.GetInt("POINTS"));
		// Two seconds later level 2 reloads, health is back at 3, and the points are not banked a
		// second time.
		Run("wait 2");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(100 + score, PlayerPrefs.GetInt("POINTS"));
		Assert.Equal(3, General.carhealth);
	}

	[Fact]
	public void InGameMenuPausesRestartsAndLeaves()
	{
		Track(1);
		// Pausing shows the pause panel and stops time. The log shows two networks with nothing
		// ready before a third shows its interstitial.
		Assert.Contains("pausepanel", Run("PauseButton"));
		Assert.Contains("ad: Unity Ads not ready\nad: Heyzap interstitial not available\nad: AppLovin interstitial shown", Printed);
		Assert.Equal(0f, Time.timeScale);
		// RestartLevelButton in a run banks the points so far, so POINTS is above 0 afterwards.
		Assert.DoesNotContain("pausepanel", Run("ResumeGameButton", "wait 1", "RestartLevelButton"));
		var banked = PlayerPrefs.GetInt("POINTS");
		Assert.True(banked > 0);
		// GameOverRestartButton restarts without banking, so POINTS is unchanged.
		Run("wait 1", "GameOverRestartButton");
		Assert.Equal(banked, PlayerPrefs.GetInt("POINTS"));
		// Escape opens the quit panel and stops time, and QuitGameNo closes the panel again.
		Assert.Contains("quitgamepanel", Run("press Escape"));
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("quitgamepanel", Run("QuitGameNo"));
		// When the quit panel was opened over the pause panel, QuitGameNo leaves time stopped
		// until ResumeGameButton.
		Run("PauseButton", "press Escape", "QuitGameNo");
		Assert.Equal(0f, Time.timeScale);
		Run("ResumeGameButton");
		// The two promotion buttons print their store pages. MainMenuButton banks the run, and the
		// menu scene loads about two seconds later.
		Run("CrazyBikeTrafficRacing", "ChartboostMoreGames", "wait 1", "MainMenuButton");
		Assert.Contains("open page: https://play.google.com/store/apps/details?id=com.example.crazy.bike.traffic.racer.free\nopen page: https://play.google.com/store/apps/developer?id=ZALVORO+Top+Games+Developer\n", Printed);
		Assert.True(PlayerPrefs.GetInt("POINTS") > banked);
		Assert.Contains("scene 0", Run("wait 2.1"));
		banked = PlayerPrefs.GetInt("POINTS");
		// A fresh run starts with the new total. GameOverMainMenu returns to scene 0 without
		// banking.
		Track(1, "POINTS=" + banked);
		Run("wait 1", "GameOverMainMenu", "wait 2.1");
		Assert.Equal((0, banked), (Application.loadedLevel, PlayerPrefs.GetInt("POINTS")));
		Track(1);
		// QuitGameYes during a run sets Engine.quit.
		Run("QuitGameYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RoadSectionsSpawnAheadAndTheOldOneGoesASecondAfterItsEnd()
	{
		// At full tilt, car 5 is between 250 and 500 after five seconds, and the next road section
		// is placed at 500.
		var general = Track(5);
		var road = general.car5.GetComponent<EnvoirnmentSpawning>();
		var first = road.current;
		Run("tilt 0 0 1", "wait 5");
		Assert.True(general.car5.transform.position.z > 250f && general.car5.transform.position.z < 500f);
		Assert.Equal(500f, road.next.transform.position.z);
		// 3.5 s later the next section has become current and the first is inactive. Only one road
		// object remains, at 500.
		Run("wait 3.5");
		Assert.Equal((road.next, false), (road.current, first.activeInHierarchy));
		Assert.Equal(new[] { 500f }, Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == "road").Select(t => t.position.z));
	}

	[Fact]
	public void DestroyerFollowsBehindAndBothRemoveTheTrafficCarsThatHitThem()
	{
		var general = Track(1);
		var traffic = Find<TrafficSpawning>().trafficCarsArray;
		Run("wait 1");
		var destroyer = Find<Destroyer>().transform;
		// The destroyer keeps 30 units behind car 1.
		Assert.Equal(general.car1.transform.position.z - 30f, destroyer.position.z, 0);
		// One car is placed 2 ahead of the destroyer and two more at z -20. After 0.1 s no
		// ordinary traffic car is left besides trucks, and exactly one special traffic car
		// remains.
		Spawn(traffic[0], 5.5f, destroyer.position.z + 2);
		Spawn(traffic[1], -2, -20);
		Spawn(traffic[4], 2, -20);
		Run("wait 0.1");
		Assert.DoesNotContain(Tagged("TrafficCars"), t => t.name != "truck");
		Assert.Single(Tagged("SpecialTraffic"));
	}
}
