/*
 * Plays the level flow and the vehicle controls: setting a level up from saved choices, the level
 * timer running out, winning, pausing, steering modes, the steer and speed buttons, nitro and the
 * doubled reward. Prefs are set with PlayerPrefs.SetInt before a scene loads and read back with
 * Pref. Results are checked on objects found by name and on Engine.SceneName and Time.timeScale.
 * Each frame is 1/60 s, so 60 frames make one second of play.
 */
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelStart()
	{
		// CurrentLevel 9 gives the Level2 prefab and SelectedBus 3 shows only Bus3; play stays
		// frozen at timeScale 0 until the objective dialog's OK.
		PlayerPrefs.SetInt("SelectedBus", 3);
		PlayerPrefs.SetInt("CurrentLevel", 9);
		Do("load Level9");
		Assert.True(Shown("Level2(Clone)") && Shown("Bus3") && !Shown("Bus1"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("PauseButton"));
		Do("click ObjectiveDialog OkButtonClicked");
		Assert.True(GamePlayScript.isGameStarted && Shown("PauseButton") && !Shown("ObjectiveDialog"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelStartsWithBus1WhenNoneWasChosen()
	{
		Do("load Level1");
		Assert.True(Shown("Level1(Clone)") && Shown("Bus1"));
	}

	[Fact]
	public void LevelTimerAndGameOver()
	{
		StartLevel();
		Do("frames 30");
		// 30 frames are 0.5 s, so 119.5 s of the level's 120 remain, which shows in whole seconds
		// as 1 : 59.
		Assert.Equal("1 : 59", C<Text>("TimeText").text);
		// The race must outlast the level's 120 s: the player leaves Vehicle1 (100 s) for the car,
		// and bike4 (105 s) takes two time bonuses.
		Do("enter Vehicle1 CarPickup", "exit Vehicle1 CarPickup", "frames 1770", "enter bike4 TimeBonus", "frames 600", "enter bike4 TimeBonus", "frames 4805");
		// The frames add up to 30 + 1770 + 600 + 4805 = 7205, or 120.08 s, just past the level's
		// 120 s. The level fails, LevelCompleteSound plays, and the music, pause button and wait
		// image are off.
		Assert.True(C<Image>("FailImage").enabled && C<AudioSource>("LevelCompleteSound").isPlaying);
		Assert.False(C<AudioSource>("gp").isPlaying || Shown("PauseButton") || Shown("WaitImage"));
		// The wait image follows 1 s later and the interstitial 2 s after that. The fail dialog
		// comes 0.5 s later still, with play frozen.
		Do("frames 60");
		Assert.True(Shown("WaitImage"));
		Assert.DoesNotContain("interstitial shown", Said);
		Do("frames 120");
		Assert.Contains("interstitial shown", Said);
		Assert.False(C<Image>("FailImage").enabled || Shown("GameFailDialog"));
		Do("frames 30");
		Assert.True(Shown("GameFailDialog") && !Shown("WaitImage"));
		Assert.Equal(0, Time.timeScale);
		// Restart reloads Level1, frozen behind the objective dialog. Home unfreezes play and goes
		// to MainMenu.
		Do("click GameFailDialog RestartButtonClicked");
		Assert.Equal(("Level1", 0f), (Engine.SceneName, Time.timeScale));
		Assert.True(Shown("ObjectiveDialog"));
		Do("click GameFailDialog HomeButtonClicked");
		Assert.Equal(("MainMenu", 1f), (Engine.SceneName, Time.timeScale));
	}

	[Fact]
	public void LevelComplete()
	{
		PlayerPrefs.SetInt("CurrentLevel", 3);
		PlayerPrefs.SetInt("totalLevels", 3);
		// With CurrentLevel equal to totalLevels, completion unlocks the next level (3 becomes 4)
		// and pays 1000.
		Do("load Level3", "click ObjectiveDialog OkButtonClicked", "click GamePlay ShowGameComplete");
		Assert.True(C<Image>("CompleteImage").enabled && !Shown("PauseButton"));
		Assert.Equal((4, 1000), (Pref("totalLevels"), Pref("UserCash")));
		// The dialog appears after 3.5 s. Next saves CurrentLevel 4 and loads Level4, and Restart
		// then stays on Level4.
		Do("frames 210");
		Assert.True(Shown("GameCompleteDialog") && !Shown("WaitImage"));
		Assert.Equal(0, Time.timeScale);
		Do("click GameCompleteDialog NextButtonClicked");
		Assert.Equal(("Level4", 4), (Engine.SceneName, Pref("CurrentLevel")));
		Do("click GameCompleteDialog RestartButtonClicked");
		Assert.Equal("Level4", Engine.SceneName);
		Do("click GameCompleteDialog HomeButtonClicked");
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void CompletingAnOlderLevelOrTheLastOne()
	{
		PlayerPrefs.SetInt("CurrentLevel", 10);
		PlayerPrefs.SetInt("totalLevels", 11);
		// Completing level 10 with 11 unlocked leaves totalLevels at 11, and Next after level 10
		// goes to MainMenu.
		Do("load Level10", "click GamePlay ShowGameComplete");
		Assert.Equal(11, Pref("totalLevels"));
		Do("click GameCompleteDialog NextButtonClicked");
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void Pause()
	{
		StartLevel();
		// The first pause freezes play and shows an interstitial. Once MainMenu has been loaded
		// first, a pause reports "ad shown" instead, as DoubleReward also expects.
		Do("click GamePlay pauseButtonClicked");
		Assert.True(Shown("PauseDialog") && Time.timeScale == 0);
		Assert.Contains("interstitial shown", Said);
		Do("click PauseDialog ResumeButtonClicked");
		Assert.True(!Shown("PauseDialog") && Time.timeScale == 1);
		Do("load MainMenu", "load Level1", "click PauseDialog PauseButtonClicked");
		Assert.True(Shown("PauseDialog") && Time.timeScale == 0);
		Assert.Contains("ad shown", Said);
		// Restart also clears PauseMenuScript.isGamePaused.
		Do("click PauseDialog RestartButtonClicked");
		Assert.True(Engine.SceneName == "Level1" && !PauseMenuScript.isGamePaused && !Shown("PauseDialog"));
		Do("click PauseDialog HomeButtonClicked");
		Assert.Equal(("MainMenu", 1f), (Engine.SceneName, Time.timeScale));
	}

	[Fact]
	public void SteeringOptions()
	{
		// SteeringControls holds 1 for buttons, 2 for the steering wheel and 3 for tilt. Each
		// option shows its own controls and tick and hides the others.
		Do("load Level1", "click PauseDialog SteeringOptionClicked");
		Assert.Equal(2, Pref("SteeringControls"));
		Assert.True(Shown("SteeringWheel") && !Shown("ButtonControls"));
		Do("click PauseDialog PauseButtonClicked");
		Assert.True(Shown("SteeringTick") && !Shown("ButtonsTick") && !Shown("TiltTick"));
		Do("click PauseDialog TiltOptionClicked");
		Assert.Equal(3, Pref("SteeringControls"));
		Assert.True(Shown("TiltTick") && Shown("TiltControls") && !Shown("SteeringTick") && !Shown("SteeringWheel"));
		Do("click PauseDialog SteeringOptionClicked");
		Assert.False(Shown("TiltControls"));
		Do("click PauseDialog TiltOptionClicked", "click PauseDialog ButtonsOptionClicked");
		Assert.Equal(1, Pref("SteeringControls"));
		Assert.True(Shown("ButtonsTick") && Shown("ButtonControls") && !Shown("TiltTick") && !Shown("TiltControls"));
	}

	[Fact]
	public void SteerButtons()
	{
		StartLevel();
		// 60 frames of the left button turn 30 degrees (360 to 330), which is 30 per second, and
		// the 60 frames after release add nothing. 30 frames right give back 15, reaching 345.
		Do("click GamePlay LeftButtonDown", "frames 60", "click GamePlay LeftButtonUp", "frames 60");
		Assert.Equal(330, Angles("Vehicle1").y, 0);
		Do("click GamePlay RightButtonDown", "frames 30", "click GamePlay RightButtonUp", "frames 60");
		Assert.Equal(345, Angles("Vehicle1").y, 0);
	}

	[Fact]
	public void BrakeLights()
	{
		StartLevel();
		// The back lights follow the brake button: on while pressed, off on release.
		Do("click GamePlay BrakeButtonPress");
		Assert.True(Shown("BackLightLeft") && Shown("BackLightRight"));
		Do("click GamePlay BrakeButtonUp");
		Assert.False(Shown("BackLightLeft") || Shown("BackLightRight"));
	}

	[Fact]
	public void AccelerateAndHandBrake()
	{
		StartLevel();
		MoveCarScript car = C<MoveCarScript>("Vehicle1");
		// One second of SpeedUpCar reaches 35, and half a second of SpeedDownCar takes off 2.5.
		// The same calls on Vehicle1 for 3 s each end at 40 and 30.
		Do("frames 1", "click GamePlay SpeedUpCar", "frames 60");
		Assert.Equal(35, car.speed, 1);
		Do("click GamePlay SpeedDownCar", "frames 30");
		Assert.Equal(32.5, car.speed, 1);
		Do("click Vehicle1 SpeedUpCar", "frames 180");
		Assert.Equal(40, car.speed, 1);
		Do("click Vehicle1 SpeedDownCar", "frames 180");
		Assert.Equal(30, car.speed, 1);
	}

	[Fact]
	public void Driving()
	{
		StartLevel();
		// 15 s at quarter steer and half throttle leave Vehicle1 near 35, 17.5 and 342.5 degrees
		// and over 400 units from the origin.
		Do("click GamePlay HorizontalMovement 0.25", "click GamePlay VerticalMovement 0.5", "frames 900");
		Vector3 angles = Angles("Vehicle1");
		Assert.InRange(angles.x, 34, 36);
		Assert.InRange(angles.y, 16.5, 18.5);
		Assert.InRange(angles.z, 341.5, 343.5);
		Assert.True(O("Vehicle1").transform.position.magnitude > 400);
		// With tilt 0.5 and the accelerometer chosen, the dialog closes, and 15 s later the x
		// angle is back to 0.
		Do("tilt 0.5", "click Vehicle1 SetAccelerometer", "frames 900");
		Assert.False(Shown("AccelerometerDialog"));
		Assert.Equal(0, Angles("Vehicle1").x, 0);
	}

	[Fact]
	public void Nitro()
	{
		StartLevel();
		// Half a second of nitro shows both burners, widens the view to 80 and gives speed 5. 20
		// frames after release the burners are off and the view is back at 60.
		Do("click Vehicle1 NitroButtonClickedDown1", "frames 30");
		Assert.True(Shown("Nitroburner1") && Shown("Nitroburner2"));
		Assert.Equal(80, C<Camera>("MainCamera").fieldOfView, 2);
		Assert.Equal(5, C<Rigidbody>("Vehicle1").velocity.magnitude, 2);
		Do("click Vehicle1 NitroButtonClickedUp1", "frames 20");
		Assert.False(Shown("Nitroburner1") || Shown("Nitroburner2"));
		Assert.Equal(60, C<Camera>("MainCamera").fieldOfView);
	}

	[Fact]
	public void NitroPadEndsFiveSecondsAfterLeavingAndStopsPushingAtMaxVelocity()
	{
		StartLevel();
		// The exit comes after one frame, so 299 more frames are 4.98 s after leaving and nitro is
		// still on. Two more frames pass 5 s and it stops.
		Do("enter Vehicle1 NitroPad", "frames 1", "exit Vehicle1 NitroPad", "frames 299");
		Assert.True(VehicleNitro.NitroClicked && Shown("Nitroburner1"));
		Do("frames 2");
		Assert.False(VehicleNitro.NitroClicked || Shown("Nitroburner1"));
		// At velocity 50 nitro adds no speed and leaves the view at 60.
		C<Rigidbody>("Vehicle1").velocity = new Vector3(0, 0, 50);
		Do("click Vehicle1 NitroButtonClickedDown1", "frames 30");
		Assert.Equal(50, C<Rigidbody>("Vehicle1").velocity.z);
		Assert.Equal(60, C<Camera>("MainCamera").fieldOfView);
	}

	[Fact]
	public void DoubleReward()
	{
		PlayerPrefs.SetInt("UserCash", 500);
		// With MainMenu loaded first, DoubleReward 1000 adds 1000 to 500 and shows 2000, the
		// doubled sum. The reward button is hidden a frame later.
		Do("load MainMenu", "load Level1", "click GamePlay DoubleReward 1000");
		Assert.Equal((1500, "2000"), (Pref("UserCash"), C<Text>("RewardText").text));
		Assert.Contains("ad shown", Said);
		Do("frames 1");
		Assert.False(Shown("RewardButton"));
	}

	[Fact]
	public void DoubleRewardNeedsAnAd()
	{
		PlayerPrefs.SetInt("UserCash", 500);
		// Without MainMenu loaded first, no ad runs, so cash stays at 500 and the text stays
		// empty.
		Do("load Level1", "click GamePlay DoubleReward 1000");
		Assert.Equal((500, ""), (Pref("UserCash"), C<Text>("RewardText").text));
	}
}
