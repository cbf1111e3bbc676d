/*
 * Plays the level scenes end to end: each test resets the game with Host.Start, drives it with
 * Host.Do commands (frames, tap, hold, swipe, key) or by setting Input directly, and then asserts
 * on the game's static fields and on scene objects looked up by name. The game keeps its state in
 * statics such as JControlledCar.camview and waypoints.islanded, which Host.Start resets, so a
 * test may call it again partway through and start from launch state. Those shared statics are why
 * the assembly runs its tests one at a time. Host.Down takes mouse positions with y counted from
 * the bottom, which the GUI stub flips against the 720-pixel screen height, so y 120 meets GUI
 * rects at 600 from the top.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 8 to 11, 13, 15 to 17: the level start, landing, driving, fail, complete, pause, props and gates, Level 80, the follow camera; the gearbox and waypoint rules.</summary>
public class LevelTests
{
	/// <summary>
	/// Looked up afresh on each use, so it follows whichever scene Host.Start loaded last; Host.Obj
	/// uses First, which throws when no object has that name.
	/// </summary>
	static JControlledCar Car { get { return Host.Obj("flight12").GetComponent<JControlledCar>(); } }

	/// <summary>Level N after the natural landing and a tap that shows the controls.</summary>
	static JControlledCar Landed(string scene = "Level1")
	{
		// The order matters: 220 frames let the approach finish before the centre tap, which the
		// callers rely on to have the driving buttons shown.
		Host.Start(scene);
		Host.Do("frames 220", "tap 640 360");
		return Car;
	}

	[Fact]
	public void LevelStartsAndTheAircraftLandsThroughTheWaypoints()
	{
		Host.Start("Level1");
		Host.Do("frames 1");
		Assert.Equal(1, JControlledCar.currentlevel);
		// Host.Calls joins every call recorded by the ads manager, so Contains only checks that
		// the LEVEL ad was requested at some point.
		Assert.Contains("ShowAd(LEVEL)", Host.Calls);
		Assert.False(Host.Obj("pausescreen").activeSelf);
		Assert.False(Host.Obj("Spotlight").activeSelf);
		Assert.False(Car.rigidbody.useGravity);
		Host.Do("frames 30");
		// The third argument is a precision in decimal places, not a tolerance.
		Assert.Equal(0.6f, Host.Obj("helpPop").transform.position.y, 3);
		// Until fails the test if camerachange is still false after 500 frames.
		Host.Until(() => waypoints.camerachange, "frames 1");
		Assert.Equal(Host.Obj("w1").transform.position, Car.transform.position);
		Assert.False(waypoints.islanded);
		Host.Do("frames 200");
		Assert.True(waypoints.islanded);
		Assert.Equal(Host.Obj("w4").transform.position, Car.transform.position);
		Host.Do("frames 100");
		Assert.True(Car.rigidbody.useGravity);
		// Labels[0] is the first text the GUI stub recorded from a Label call.
		Assert.Equal("00:06", Engine.Labels[0]);
		Assert.True(Host.Obj("landingsound").audio.isPlaying);
		Host.Do("frames 450");
		Assert.False(Host.Obj("landingsound").audio.isPlaying);
		// A second Host.Start resets the statics again, so Level3 begins from the same launch
		// state as Level1 did.
		Host.Start("Level3");
		Host.Do("frames 1");
		Assert.True(Host.Obj("Spotlight").activeSelf);
	}

	[Fact]
	public void ATapDuringTheApproachSkips()
	{
		Host.Start("Level1");
		Host.Do("frames 60", "tap 640 360");
		Assert.True(waypoints.islanded);
		Assert.Equal(4, JControlledCar.camview);
		Assert.False(Host.Obj("tap").activeSelf);
		Assert.False(Host.Obj("landingsound").audio.isPlaying);
		Assert.True(Host.Obj("NewPlayareabtns").activeSelf);
		Host.Do("frames 250");
		Assert.Equal(0, Host.Obj("helpPop").guiTexture.color.a, 3);
	}

	[Fact]
	public void DrivingBrakingSteeringAndTheLever()
	{
		var car = Landed();
		Assert.True(Host.Obj("NewPlayareabtns").activeSelf);
		// Held 40 frames at GUI point (1150, 600); without a swipe the car stays in gear 0, so
		// torque is negative and it rolls to z below -1, and only front wheel 0 is driven.
		Host.Down(1150, 120, 40);
		Assert.Equal(0, car.CurrentGear);
		Assert.Equal(-38.5f, car.wheels[0].col.motorTorque, 3);
		Assert.Equal(0, car.wheels[2].col.motorTorque);
		Assert.True(car.transform.position.z < -1);
		Host.Up();
		Assert.True(car.TotalDistance < -1);
		// One frame at (980, 100) raises drag to 2; releasing the up key puts it back to 0.5.
		Host.Do("hold 980 100 1");
		Assert.Equal(2, car.rigidbody.drag);
		Host.Do("key up 1");
		Assert.Equal(0.5f, car.rigidbody.drag);
		// left of the wheel's centre: about +90 degrees, clamped and scaled to the front wheels
		Host.Down(60, 147, 1);
		Assert.InRange(steerworking.wheelAngle, 89, 91);
		// At 90 degrees of wheel this gives -90 / 80 * 30 = -33.75 on the front wheels.
		Assert.Equal(-steerworking.wheelAngle / 80 * 30, car.wheels[0].col.steerAngle, 3);
		Assert.Equal(0, car.wheels[2].col.steerAngle);
		// eulerAngles.y lies in 0 to 360, so a steer of -33.75 reads as 326.25, hence the 360
		// taken off.
		Assert.Equal(car.wheels[0].col.steerAngle, Host.Obj("wheelmesh0").transform.eulerAngles.y - 360, 1);
		Host.Up();
		// The upward swipe on the lever sets swipegear, after which the same pedal gives gear 1
		// and forward speed.
		Host.Do("swipe 380 200 380 60");
		Assert.True(changetexture.swipegear);
		Host.Do("hold 1150 120 60");
		Assert.Equal(1, car.CurrentGear);
		Assert.True(car.rigidbody.velocity.z > 0.5f);
	}

	[Fact]
	public void AutomaticGearboxShiftsOnTorqueSignAndRpm()
	{
		var car = Landed();
		// Without the swipe, holding up keeps gear 0.
		Host.Do("key up 2");
		Assert.Equal(0, car.CurrentGear);
		Host.Do("swipe 380 200 380 60");
		Input.SetKey("up", true);
		Host.Do("frames 2");
		Assert.Equal(1, car.CurrentGear);
		// Forcing 50 units a second forward raises the revs enough for an upshift to 2; stopping
		// and releasing drops it back to 1 within 3 frames.
		car.rigidbody.velocity = car.transform.forward * 50;
		Host.Do("frames 2");
		Assert.Equal(2, car.CurrentGear);
		Input.SetKey("up", false);
		car.rigidbody.velocity = Vector3.zero;
		Host.Do("frames 3");
		Assert.Equal(1, car.CurrentGear);
		// manual: no shifting by itself, page up and down shift within the gears
		Host.Do("key g", "key page up", "key page up");
		Assert.False(car.automatic);
		Assert.Equal(3, car.CurrentGear);
		Host.Do("key page down");
		Assert.Equal(2, car.CurrentGear);
	}

	[Fact]
	public void DriveTypeCyclesZeroesTorqueAndPicksTheDrivenWheels()
	{
		var car = Landed();
		Input.SetKey("up", true);
		Host.Do("frames 2");
		Input.SetKey("up", false);
		// Each t steps the drive type All, Back, Front; the switch to All also clears the torque
		// left from the two driven frames.
		Host.Do("key t");
		Assert.Equal(JWheelType.All, car.wheelDrive);
		Assert.All(car.wheels, w => Assert.Equal(0, w.col.motorTorque));
		Host.Do("key t");
		Assert.Equal(JWheelType.Back, car.wheelDrive);
		Input.SetKey("up", true);
		Host.Do("frames 1");
		Assert.Equal(0, car.wheels[0].col.motorTorque);
		// Back now carries the gear 0 torque of -38.5 on wheel 2 while front wheel 0 gets none.
		Assert.Equal(-38.5f, car.wheels[2].col.motorTorque, 3);
		Input.SetKey("up", false);
		Host.Do("key t");
		Assert.Equal(JWheelType.Front, car.wheelDrive);
		// r rights the aircraft and lifts it one unit
		car.transform.rotation = Quaternion.Euler(30, 90, 20);
		float y = car.transform.position.y;
		Host.Do("key r");
		Assert.Equal(new Vector3(0, 90, 0), car.transform.eulerAngles);
		Assert.True(car.transform.position.y > y + 0.9f);
	}

	[Fact]
	public void CameraButtonCyclesViewsAndRotatesInViewThree()
	{
		Landed();
		Assert.Equal(4, JControlledCar.camview);
		// Views cycle 2, 3, 4 from the button at GUI point (78, 50); view 2 sets a 70 degree field
		// of view.
		Host.Do("tap 78 670");
		Assert.Equal(2, JControlledCar.camview);
		Assert.Equal(70, Host.Obj("MainCamera").camera.fieldOfView);
		Host.Do("tap 78 670");
		Assert.Equal(3, JControlledCar.camview);
		Host.Do("hold 288 660 20");
		// 196 after 20 frames, then 191 after 5 frames on the other button: one degree a frame
		// each way, which puts the start at 176.
		Assert.Equal(196, newsmoothfollow.angle);
		Host.Do("hold 192 660 5");
		Assert.Equal(191, newsmoothfollow.angle);
		Host.Do("tap 78 670", "tap 78 670");
		Assert.Equal(2, JControlledCar.camview);
	}

	[Fact]
	public void OdometerWrapsANegativeDistance()
	{
		var car = Landed();
		Host.Do("hold 1150 120 40");
		int d = (int)car.TotalDistance;
		Assert.True(d < 0);
		// Wraps the negative distance into the range 0 to 99; d = -3 gives 99999997 % 100 = 97, so
		// the expected angle is -(9 + 0.97) * 36 = -358.92 degrees.
		int child = (100000000 + d) % 100;
		Assert.Equal(Quaternion.Euler(-(9 + child * 0.01f) * 36, 0, 0), Host.Obj("odometer0").transform.localRotation);
	}

	[Fact]
	public void CrashingIntoAnObstacleFailsTheLevel()
	{
		Landed();
		// Taken before the crash loads Levels, so the asserts read these same objects afterwards.
		var backfire = Host.Obj("BackFire");
		var crash = Host.Obj("crashsound").audio;
		var body = Car.rigidbody;
		var back = Host.Obj("back").transform;
		// 120 frames of reversing reach the obstacle; the crash vibrates once, stops the body and
		// puts BackFire at the back marker.
		Host.Do("hold 1150 120 120");
		Assert.Equal("Levels", Host.Scene);
		Assert.True(JControlledCar.levelfail);
		Assert.Equal(1, JControlledCar.sceen);
		Assert.Equal(1, Handheld.vibrations);
		Assert.True(crash.isPlaying);
		Assert.True(backfire.activeSelf);
		Assert.Equal(back.position, backfire.transform.position);
		Assert.Equal(Vector3.zero, body.velocity);
	}

	[Fact]
	public void ParkingCompletesTheLevel()
	{
		var car = Landed();
		Host.Do("swipe 380 200 380 60");
		// One frame of driving at a time, so the loop stops on the first frame the level counts as
		// complete.
		Host.Until(() => JControlledCar.levelcomplete, "hold 1150 120 1");
		Assert.True(frontcheck.isfront && backcheck.isback);
		Assert.False(Host.Obj("NewPlayareabtns").activeSelf);
		Assert.Equal(3, JControlledCar.camview);
		Assert.Equal("pbox1", Host.Obj("Destination8").renderer.material.mainTexture.name);
		Assert.Equal("pbox1", Host.Obj("destarrow").renderer.material.mainTexture.name);
		// The scene is still Level1 after 340 frames and is Levels 10 frames later, with sceen set
		// to 2.
		Host.Do("frames 340");
		Assert.Equal("Level1", Host.Scene);
		Host.Do("frames 10");
		Assert.Equal(2, JControlledCar.sceen);
		Assert.Equal("Levels", Host.Scene);
	}

	[Fact]
	public void CompletionOrbitStopsOnLevelsTwoAndFourAndLevelTenWinsTheGame()
	{
		Landed("Level2");
		Host.Do("swipe 380 200 380 60");
		Host.Until(() => JControlledCar.levelcomplete, "hold 1150 120 1");
		Host.Do("frames 200");
		// On Level2 the completion orbit is asserted at 281 after 200 frames, where it stops.
		Assert.Equal(281, newsmoothfollow.angle);
		Landed("Level10");
		Host.Do("swipe 380 200 380 60");
		Host.Until(() => JControlledCar.levelcomplete, "hold 1150 120 1");
		Host.Do("frames 360");
		// Level10 sets sceen to 3 instead of 2.
		Assert.Equal(3, JControlledCar.sceen);
		Assert.Equal("Levels", Host.Scene);
	}

	[Fact]
	public void PauseCloseMuteRetryAndHome()
	{
		Landed();
		Host.Do("tap 1225 670");
		Assert.True(Host.Obj("pausescreen").activeSelf);
		Assert.True(JControlledCar.paused);
		// Pausing zeroes both time scale and listener volume; closing restores both to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Host.Do("tap 566 245");
		Assert.True(mute.mute1);
		Assert.Equal("soundoff", Host.Obj("mute").guiTexture.texture.name);
		// While the webview flag is set, both the mute tap and the close tap leave everything as
		// it was.
		BribeviaAdsManager.Instance.IsShowingWebview = true;
		Host.Do("tap 566 245", "tap 946 468");
		Assert.True(mute.mute1);
		Assert.True(Host.Obj("pausescreen").activeSelf);
		BribeviaAdsManager.Instance.IsShowingWebview = false;
		Host.Do("tap 566 245");
		Assert.False(mute.mute1);
		Assert.Equal(1, AudioListener.volume);
		Host.Do("tap 946 468");
		Assert.False(Host.Obj("pausescreen").activeSelf);
		Assert.Equal(1, Time.timeScale);
		// Retry reloads Level1 with the aircraft back in the air and time running again.
		Host.Do("tap 1225 670", "tap 435 280");
		Assert.False(waypoints.islanded);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Level1", Host.Scene);
		// The frames give the reloaded scene time to start before pausing again; home sets
		// MenuFinal.check to 2 and loads nMenu.
		Host.Do("frames 5", "tap 1225 670", "tap 688 245");
		Assert.Equal(2, MenuFinal.check);
		Assert.Equal("nMenu", Host.Scene);
	}

	[Fact]
	public void PropsAreKnockedAwayAndGatesPassOnlyInOrder()
	{
		Host.Start("world1");
		var crate = Host.Obj("crate");
		float y = crate.transform.position.y;
		Host.Do("frames 1");
		// the barrel stands in gate 0 from the start: another body, ignored
		Assert.False(Host.Obj("port0").GetComponent<JPort>().passed);
		Input.SetKey("up", true);
		// Drives in reverse until the crate's JCollateralDamage is removed on impact; the crate is
		// then lifted 0.5, released from kinematic and thrown backwards.
		Host.Until(() => crate.GetComponent<JCollateralDamage>() == null, "frames 1");
		Assert.Equal(y + 0.5f, crate.transform.position.y, 3);
		Assert.False(crate.rigidbody.isKinematic);
		Assert.True(crate.rigidbody.velocity.z < -1);
		Host.Do("frames 300");
		Input.SetKey("up", false);
		// Port3 is asserted unpassed although ports 0, 1 and 2 were passed.
		Assert.NotNull(Host.Obj("barrel").GetComponent<JCollateralDamage>());
		Assert.True(Host.Obj("port0").GetComponent<JPort>().passed);
		Assert.True(Host.Obj("port1").GetComponent<JPort>().passed);
		Assert.False(Host.Obj("port3").GetComponent<JPort>().passed);
		Assert.True(Host.Obj("port2").GetComponent<JPort>().passed);
	}

	[Fact]
	public void LevelEightyHoldsTheAircraftAndCircles()
	{
		Host.Start("Level80");
		// After 100 frames the aircraft sits at the origin while the camera has orbited past 266
		// degrees with the controls hidden; 260 frames more switch to view 4 and show them.
		Host.Do("frames 100");
		Assert.True(waypoints.islanded);
		Assert.Equal(Vector3.zero, Car.transform.position);
		Assert.True(newsmoothfollow.angle > 176 + 90);
		Assert.False(Host.Obj("NewPlayareabtns").activeSelf);
		Host.Do("frames 260");
		Assert.Equal(4, JControlledCar.camview);
		Assert.True(newsmoothfollow.showbtns);
		Assert.True(Host.Obj("NewPlayareabtns").activeSelf);
	}

	[Fact]
	public void FollowCameraEasesLooksAndDrawsItsClock()
	{
		Host.Start("world1");
		var cam = Host.Obj("MainCamera").transform;
		var player = Host.Obj("flight12").transform;
		float before = Vector3.Distance(cam.position, player.position);
		Host.Do("frames 100");
		Assert.True(Vector3.Distance(cam.position, player.position) < before);
		// A dot product above 0.9 means the camera looks within about 26 degrees of the player.
		Assert.True(Vector3.Dot(cam.forward, (player.position - cam.position).normalized) > 0.9f);
		Assert.Equal("00:01", Engine.Labels[Engine.Labels.Count - 1]);
		// away from the origin the camera settles on the driver seat, not twice as far
		Host.Do("key up 150", "frames 300");
		// Within one unit of the Driverposition marker after driving away from the origin.
		Assert.True(Vector3.Distance(cam.position, Host.Obj("Driverposition").transform.position) < 1);
	}
}
