/*
 * Plays a level scene and checks how its objects react: timers and time bonuses, checkpoints,
 * crashes, finishing, swapping between bike, car and plane, camera zones, props and scripts driven
 * by messages. Every test except WaypointCamera and PlaceTarget begins with StartLevel; those two
 * load Level1 themselves. Do takes commands such as "frames N", "enter", "exit" or "hit" with two
 * object names, and "click" with an object, a method name and an optional argument. The asserts
 * find objects by name through O, C, Shown and Angles. The Time class gives each frame 1/60 s at
 * timeScale 1, which is how the frame counts below become seconds.
 */
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelObjectTests : Play
{
	[Fact]
	public void VehicleTimers()
	{
		StartLevel();
		// 1790 frames are 29.83 s, so Vehicle1's 100 s are down to 70.17 s, which shows in whole
		// seconds as 1 : 10.
		Do("frames 1790");
		Assert.Equal("1 : 10", C<TextMesh>("timeText").text);
		// The bonus adds 10 s, so 80.17 s less one frame reads 1 : 20.
		Do("enter Vehicle1 TimeBonus", "frames 1");
		Assert.Equal("1 : 20", C<TextMesh>("timeText").text);
		// 40.17 s later bike1 is gone and the counter is 1; 35 s after that it is 4, with Vehicle1
		// still near 5 s, and the complete image shows rather than the fail image.
		Do("frames 2410");
		Assert.Null(O("bike1"));
		Assert.Equal(1, GameConstant.counter);
		Do("frames 2100");
		Assert.Equal(4, GameConstant.counter);
		Assert.True(C<Image>("CompleteImage").enabled && !C<Image>("FailImage").enabled);
		// 210 frames, or 3.5 s, bring up the completion dialog with 1000 cash paid.
		Do("frames 210");
		Assert.True(Shown("GameCompleteDialog"));
		Assert.Equal(1000, Pref("UserCash"));
	}

	[Fact]
	public void TimeBonusStopsAtTotalTimeAndThePlayersTimeoutStopsTheBikes()
	{
		StartLevel();
		// After 1 s Vehicle1 has 99 s, and a 10 s bonus would make 109; the expected 1 : 39 one
		// frame later (99.98 s) fits the bonus stopping at the 100 s total.
		Do("frames 60", "enter Vehicle1 TimeBonus", "frames 1");
		Assert.Equal("1 : 39", C<TextMesh>("timeText").text);
		// 6091 frames in all are 101.5 s, past Vehicle1's 100 s, so the player times out and the
		// bikes' tweens pause.
		Do("frames 6030");
		Assert.True(C<Image>("FailImage").enabled && C<splineMove>("bike4").tween.isPaused);
		Assert.Null(O("Vehicle1"));
		Assert.Equal(3, GameConstant.counter);
	}

	[Fact]
	public void Checkpoints()
	{
		StartLevel();
		// Passing CheckPoint1 hides it and detaches it from its parent, and CheckPoint2 appears
		// without CheckPoint3.
		Do("enter Vehicle1 CheckPoint1");
		Assert.False(Shown("CheckPoint1"));
		Assert.Null(O("CheckPoint1").transform.parent);
		Assert.True(Shown("CheckPoint2") && !Shown("CheckPoint3"));
	}

	[Fact]
	public void Crash()
	{
		StartLevel();
		Do("enter Vehicle1 Fail");
		Assert.True(C<Image>("FailImage").enabled);
	}

	[Fact]
	public void OnlyThePlaneFailsOnGroundAndOnlyOnce()
	{
		StartLevel();
		// The bike touching Ground must not fail, while the plane doing the same must. The second
		// touch, 200 frames (3.33 s) later, must not bring the fail image back.
		Do("enter Vehicle1 Ground");
		Assert.False(C<Image>("FailImage").enabled);
		Do("enter Vehicle1 PlanePickup", "exit Vehicle1 PlanePickup", "enter Plane Ground");
		Assert.True(C<Image>("FailImage").enabled && Shown("Smoke"));
		Assert.False(C<MoveCarScript>("Plane").enabled || C<Rigidbody>("Plane").isKinematic || C<ReplaceVehicleControlsScript>("Ground").enabled);
		Do("frames 200", "exit Plane Ground", "enter Plane Ground");
		Assert.False(C<Image>("FailImage").enabled);
	}

	[Fact]
	public void Finish()
	{
		StartLevel();
		// A doubled Finish entry still gives totalLevels 2 and 1000 cash, not 2000.
		Do("enter Vehicle1 Finish", "enter Vehicle1 Finish");
		Assert.True(C<Image>("CompleteImage").enabled);
		Assert.Equal((2, 1000), (Pref("totalLevels"), Pref("UserCash")));
	}

	[Fact]
	public void VehicleSwap()
	{
		StartLevel();
		// The swap happens on leaving the pickup zone: the car takes Vehicle1's z, and the camera
		// scripts, controls and icons switch to the car's. The bike pickup then switches them
		// back.
		Do("frames 60", "enter Vehicle1 CarPickup", "exit Vehicle1 CarPickup");
		Assert.False(Shown("Vehicle1") || Shown("CarZone"));
		Assert.True(Shown("Car") && C<MoveCarScript>("Car").enabled);
		Assert.Equal(O("Vehicle1").transform.position.z, O("Car").transform.position.z);
		Assert.True(C<EVP.VehicleCameraController>("MainCamera").enabled && !C<BikeCamera>("MainCamera").enabled);
		Assert.True(Shown("CarControls") && C<Image>("CarIcon").enabled && !C<Image>("PlaneIcon").enabled);
		Do("enter Car BikePickup", "exit Car BikePickup");
		Assert.True(Shown("Bike") && !Shown("Car") && Shown("BikeControls") && !Shown("CarControls"));
		Assert.True(C<BikeCamera>("MainCamera").enabled && !C<EVP.VehicleCameraController>("MainCamera").enabled);
		Assert.True(C<Image>("BikeIcon").enabled && !C<Image>("CarIcon").enabled);
	}

	[Fact]
	public void CameraZoneAndHittingGroundOrAnItem()
	{
		StartLevel();
		// Inside the zone ZoneCamera replaces MainCamera; leaving it switches back and hides the
		// zone itself.
		Do("enter Vehicle1 CameraZone");
		Assert.True(Shown("ZoneCamera") && !Shown("MainCamera"));
		Do("exit Vehicle1 CameraZone");
		Assert.True(Shown("MainCamera") && !Shown("ZoneCamera") && !Shown("CameraZone"));
		Do("hit Vehicle1 Item");
		Assert.False(C<MoveCarScript>("Vehicle1").enabled || Shown("Item"));
		Do("enter Vehicle1 PlanePickup", "exit Vehicle1 PlanePickup", "hit Plane Ground");
		Assert.True(C<UnityStandardAssets.Utility.SmoothFollow>("MainCamera").enabled && Shown("PlaneControls"));
		Assert.False(C<MoveCarScript>("Plane").enabled);
	}

	[Fact]
	public void Barrier()
	{
		StartLevel();
		// The train sound stays on for 179 frames and is off at frame 180, exactly 3 s.
		Do("click Barrier openGates");
		Assert.True(C<Animator>("Gate1").enabled && C<Animator>("Gate2").enabled);
		Do("frames 179");
		Assert.True(C<AudioSource>("Train").enabled);
		Do("frames 1");
		Assert.False(C<AudioSource>("Train").enabled);
	}

	[Fact]
	public void Lights()
	{
		StartLevel();
		// isRace turns the lights off even though isbreak stays true.
		LightsHandler lights = C<LightsHandler>("Lights");
		lights.isbreak = true;
		Do("frames 1");
		Assert.True(Shown("LeftLight") && Shown("RightLight"));
		lights.isRace = true;
		Do("frames 1");
		Assert.False(Shown("LeftLight") || Shown("RightLight"));
	}

	[Fact]
	public void Water()
	{
		StartLevel();
		Transform driver = O("Driver").transform, bike2 = O("bike2").transform;
		Assert.False(driver.GetChild(0).gameObject.activeSelf || C<Animator>("Wheel4").enabled || bike2.GetChild(0).gameObject.activeSelf);
		// Two water entries change nothing; the third turns on the driver's first child and
		// Wheel4's Animator.
		Do("enter Vehicle1 Water", "enter Vehicle1 Water");
		Assert.False(driver.GetChild(0).gameObject.activeSelf || C<Animator>("Wheel4").enabled);
		Do("enter Vehicle1 Water");
		Assert.True(driver.GetChild(0).gameObject.activeSelf && C<Animator>("Wheel4").enabled);
		Do("enter bike4 Water");
		Assert.True(bike2.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void FallingLamp()
	{
		StartLevel();
		Do("hit Lamp Ground");
		Assert.True(C<Rigidbody>("Lamp").isKinematic);
		Do("hit Vehicle1 Lamp");
		Assert.False(C<Rigidbody>("Lamp").isKinematic);
		Assert.DoesNotContain(Said, s => s.StartsWith("error"));
	}

	[Fact]
	public void ScrollingTexture()
	{
		StartLevel();
		Do("frames 2");
		// Two frames of 1/60 s move the offset by 0.0333, one unit per second.
		Assert.Equal(2 / 60f, C<MeshRenderer>("Road").materials[0].mainTextureOffset.x, 5);
	}

	[Fact]
	public void Wheels()
	{
		StartLevel();
		// On the next frame each copy takes its wheel's local angles.
		O("Wheel1").transform.localEulerAngles = new Vector3(40, 0, 0);
		O("Wheel2").transform.localEulerAngles = new Vector3(0, 0, 70);
		Do("frames 1");
		Assert.Equal(40, Angles("WheelCopy1").x, 3);
		Assert.Equal(70, Angles("WheelCopy2").z, 3);
	}

	[Fact]
	public void WaypointCamera()
	{
		Do("load Level1", "frames 1");
		Assert.True(C<splineMove>("WaypointCamera").tween.isPaused);
		Assert.Contains("Label (670, 310, 110, 90) Welcome to this customized input example", Engine.Gui);
		Do("click WaypointCamera ShowInformation Ready", "frames 1");
		Assert.Contains("Label (670, 310, 110, 90) Ready", Engine.Gui);
		Do("key UpArrow", "frames 1");
		Assert.False(C<splineMove>("WaypointCamera").tween.isPaused);
		Assert.Empty(Engine.Gui);
	}

	[Fact]
	public void Messages()
	{
		StartLevel();
		Do("click Walker PrintText hello", "click Walker RotateSprite 90", "click Walker ActivateForTime Beacon");
		Assert.Contains("hello", Said);
		Assert.Equal(90, Angles("Walker").y, 3);
		Assert.True(Shown("Beacon"));
		// After 150 frames (2.5 s) Walker is paused on WalkTarget at speed 4. Beacon is gone by 6
		// s after it was shown, and at 7 s Walker goes on at speed 1.5.
		Do("click Walker SetDestination WalkTarget", "frames 150");
		Assert.True(C<navMove>("Walker").paused);
		Assert.Equal((4f, 4f), (C<navMove>("Walker").speed, C<UnityEngine.AI.NavMeshAgent>("Walker").speed));
		Assert.Equal(0, (O("Walker").transform.position - O("WalkTarget").transform.position).magnitude, 3);
		Do("frames 210");
		Assert.False(Shown("Beacon"));
		Do("frames 60");
		Assert.False(C<navMove>("Walker").paused);
		Assert.Equal(1.5f, C<navMove>("Walker").speed);
	}

	[Fact]
	public void PlaceTarget()
	{
		Do("load Level1", "mouse", "frames 1");
		// The positions are compared in printed form.
		Assert.Equal(new Vector3(3, 0, 4).ToString(), O("Placer").transform.position.ToString());
		Assert.DoesNotContain(Said, s => s.StartsWith("error"));
	}
}
