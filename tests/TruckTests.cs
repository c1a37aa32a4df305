/*
 * Drives Truck0, the truck active when no SelectedTruck pref is given, by pressing the pads, then
 * reads its wheel colliders, sprites and sound. It covers torque, braking and steering, gear
 * changes, touch input on android, the four-wheel-drive and force-zone options, and the public
 * calls. Presses are screen points that the stub Physics.Raycast matches against the pads' 100 by
 * 100 colliders.
 */
using UnityEngine;
using Xunit;

public class TruckTests {

	/// <summary>
	/// Each press is the centre of a moved pad: GasPad (1168, 100), BreakPad (928, 100), GearPad
	/// (1152, 300). Gas is 240 from the brake in x, far outside its half-width of 50.
	/// </summary>
	const string gas = "press 1168 100", brake = "press 928 100", gear = "press 1152 300";

	static WheelCollider Wheel(int n) {
		return Play.Find("Truck0/Wheel" + n).GetComponent<WheelCollider>();
	}

	static CarController Car() {
		return Play.Find("Truck0").GetComponent<CarController>();
	}

	[Fact]
	public void SettingUpPinsThePadsAndStartsTheIdleSoundTwoSecondsLater() {
		Play.Level(4);
		Assert.Equal(-0.5f, Play.Find("Truck0").rigidbody.centerOfMass.y);
		Assert.Equal(1168, Play.Find("GasPad").transform.position.x);
		Assert.Equal(928, Play.Find("BreakPad").transform.position.x);
		Assert.Equal(1152, Play.Find("GearPad").transform.position.x);
		Assert.Equal(18, Car().divider);
		// 1.98 seconds is 99 frames, one short of the two seconds after which the idle sound
		// plays.
		Play.More("wait 1.98");
		Assert.False(Car().carIdle_audio.isPlaying);
		Play.More("wait 0.02");
		Assert.True(Car().carIdle_audio.isPlaying);
	}

	[Fact]
	public void SteerDividerFollowsTheSteerPref() {
		Play.Level(4, "pref steer 30");
		Assert.Equal(9, Car().divider);
	}

	[Fact]
	public void MouseDrivesTheRearWheelsAndSwapsTheGear() {
		Play.Started(4);
		Play.More(gas, "wait 0.1");
		Assert.Equal(9, Wheel(2).motorTorque);
		Assert.Equal(9, Wheel(3).motorTorque);
		// Without four-wheel drive, only wheels 2 and 3 get torque.
		Assert.Equal(0, Wheel(0).motorTorque);
		Assert.True(Car().carIdle_audio.pitch > 1.05f);
		Play.More("release", "wait 1");
		Assert.Equal(0, Wheel(2).motorTorque);
		Assert.True(Car().carIdle_audio.pitch <= 1.0f);
		// The second press moves the held pointer off the pads, and the release then leaves no
		// torque.
		Play.More(gas, "press 600 600", "release");
		Assert.Equal(0, Wheel(2).motorTorque);
		Play.More(brake);
		// With the truck at rest, the brake pad drives backwards at -9.
		Assert.Equal(-9, Wheel(2).motorTorque);
		// A full press and release on the gear pad swaps it to reverse; the next press alone swaps
		// it back.
		Play.More("release", gear, "release");
		Assert.Equal("gear_reverse", Play.Find("GearPad").GetComponent<SpriteRenderer>().sprite.name);
		Play.More(gear);
		Assert.Equal("gear_forward", Play.Find("GearPad").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void FourWheelDriveDrivesTheFrontWheelsToo() {
		Play.Started(4, "pref fourwheeldrive 1");
		Play.More(gas);
		Assert.Equal(9, Wheel(0).motorTorque);
		Assert.Equal(9, Wheel(1).motorTorque);
	}

	[Fact]
	public void AtSpeedTheFirstPressBrakesOnceInEachDirection() {
		Play.Started(4);
		// speed sets 5 without a frame, so the gas press's frame is the first at speed. That frame
		// brakes the front wheels with 10 and gives no torque; the next frame drives.
		Play.More("speed 5", gas);
		Assert.Equal(10, Wheel(0).brakeTorque);
		Assert.Equal(0, Wheel(2).motorTorque);
		Play.More("wait 0.02");
		Assert.Equal(0, Wheel(0).brakeTorque);
		Assert.Equal(9, Wheel(2).motorTorque);
		// Pressing brake at speed brakes the rear wheels with 5 for one frame, then drives
		// backwards.
		Play.More("release", brake);
		Assert.Equal(5, Wheel(3).brakeTorque);
		Play.More("wait 0.02");
		Assert.Equal(-9, Wheel(3).motorTorque);
	}

	[Fact]
	public void NoTorqueBeforeOkWhilePausedOrAfterTheGameOver() {
		Play.Level(4);
		Play.More("wait 1", gas);
		Assert.Equal(0, Wheel(2).motorTorque);
		foreach (string state in new string[] { "click Btn_Paused", "click Dialog_Failed" }) {
			Play.Started(4);
			// Neither a pause nor a game over lets gas give torque.
			Play.More(state, gas);
			Assert.Equal(0, Wheel(2).motorTorque);
		}
	}

	[Fact]
	public void TouchDrivesOnThePhonePlatforms() {
		// On android, Input reports the press as touch 0 and no mouse button.
		Play.Started(4, "platform android");
		Play.More(gas);
		Assert.Equal(9, Wheel(2).motorTorque);
		Play.More("release");
		Assert.Equal(0, Wheel(2).motorTorque);
		Play.More(gear);
		Assert.Equal("gear_reverse", Play.Find("GearPad").GetComponent<SpriteRenderer>().sprite.name);
		// The horn pad stays at x 0, so a press at (20, 500) is within 50 of it on both axes and
		// plays the horn clip, printed as sound horn.
		Assert.Contains("sound horn", Play.More("release", "press 20 500"));
	}

	[Fact]
	public void LiftingEveryFingerClearsTheBrakeOnThePhonePlatforms() {
		Play.Started(4, "platform android");
		// Moving the finger off the brake and lifting it keeps -9 on the release frame, when the
		// stub still counts a touch in phase Ended; the next frame has no touch and clears it.
		Play.More(brake, "press 500 500", "release");
		Assert.Equal(-9, Wheel(2).motorTorque);
		Play.More("wait 0.02");
		Assert.Equal(0, Wheel(2).motorTorque);
	}

	[Fact]
	public void SteerTurnsTheFrontWheelsAndDisksAndRpmTheTyres() {
		Play.Started(4);
		// Written straight into the fields, then applied by one frame.
		Car().steer = 20;
		Wheel(2).rpm = 100;
		Play.More("wait 0.02");
		Assert.Equal(20, Wheel(0).steerAngle);
		Assert.Equal(20, Play.Find("Truck0/Disk1").transform.localRotation.eulerAngles.y);
		// 12 degrees matches 100 turns a minute over one 0.02 s frame: 100 × 360 / 60 × 0.02.
		Assert.Equal(12, Play.Find("Truck0/Tyre2").transform.localRotation.eulerAngles.x, 3);
	}

	[Fact]
	public void TiltOptionTurnsTheDisks() {
		Play.Started(4, "pref steering 1", "tilt 0.5");
		Assert.Equal(10, Play.Find("Truck0/Disk0").transform.localRotation.eulerAngles.y);
	}

	[Fact]
	public void ForceZoneDoublesTheEnginePower() {
		Play.Started(4);
		// enter forc creates a zone tagged forc and reports the contact; exit finds that same
		// zone.
		Play.More(gas, "enter forc");
		Assert.Equal(18, Wheel(2).motorTorque);
		Play.More("exit forc");
		Assert.Equal(9, Wheel(2).motorTorque);
	}

	[Fact]
	public void PublicCallsHoldTheWheelsStopTheSoundAndResetTheGear() {
		Play.Started(4);
		Play.More("wait 2", gear, "release", "click Default");
		Assert.Equal("gear_forward", Play.Find("GearPad").GetComponent<SpriteRenderer>().sprite.name);
		Play.More("click stopAllSounds");
		Assert.False(Car().carIdle_audio.isPlaying);
		Play.More("click Btn_Paused", "click Pause true");
		// While paused, Pause(true) holds the front wheel with 900 and drops the rear torque.
		Assert.Equal(900, Wheel(1).brakeTorque);
		Assert.Equal(0, Wheel(3).motorTorque);
	}

	[Fact]
	public void CenterofMassReappliesItsCentreEveryFrame() {
		Play.Level(4);
		// Overwritten to show that one frame restores the -0.5 given by Scenes.
		Play.Find("Truck0").rigidbody.centerOfMass = new Vector3(1, 1, 1);
		Play.More("wait 0.02");
		Assert.Equal(-0.5f, Play.Find("Truck0").rigidbody.centerOfMass.y);
	}
}
