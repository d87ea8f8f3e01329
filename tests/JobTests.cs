/*
 * Drives the example host through Program.Do lines and checks the scripts' static fields, the
 * panels' active flags, the last frame's GUI lines and the console log. The constructor sends the
 * console into a writer of its own, puts back static fields that survive Engine.Clear and builds
 * Level1.1 afresh. Touch, key and tap lines only set input that the scripts see at the next wait,
 * while click, collide, stay and enter call the scripts at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays input lines through the example's level scene, one test at a time, from a
/// fresh scene with the scripts' static state set.</summary>
public class JobTests {
	readonly StringWriter log = new StringWriter();

	public JobTests () {
		// Each test's output lands in its own writer, so Ads and the log checks count only lines
		// written since this test began.
		Console.SetOut(log);
		// Static fields keep their values across Engine.Clear, so they are put back here before
		// the level is built.
		Timer.starttime = false;
		Timer.stop = true;
		collision.InHitZone = 0;
		slider.ReverseGear = 1;
		Screen.orientation = ScreenOrientation.Portrait;
		Application.quitAsked = false;
		Input.down.Clear();
		Program.Load("Level1.1");
	}

	static void Do (params string[] lines) {
		foreach (string line in lines)
			Program.Do(line);
	}

	/// <summary>
	/// Throws rather than returning false when no object has that name.
	/// </summary>
	static bool Active (string name) { return Engine.scene.Find(o => o.name == name).activeSelf; }
	/// <summary>
	/// GUI.drawn is cleared each frame, so this sees only what the last frame of the last wait
	/// drew.
	/// </summary>
	static bool Drew (string text) { return GUI.drawn.Exists(d => d.Contains(text)); }
	int Ads () { return log.ToString().Split('\n').Count(l => l.Contains("interstitial")); }

	[Fact]
	public void Wheel_follows_the_finger_and_returns_to_centre () {
		// From 158,250 to 250,163 is a quarter turn about 158,163, which is the centre of the
		// 256-pixel texture at 30,429 once y is flipped on the 720-high screen.
		Do("touch 0 Began 158 250", "wait 0.1", "touch 0 Moved 250 163", "wait 0.1");
		Assert.Equal(0.25f, wheel.GetAngle(), 3);
		Assert.True(Drew("texture at 30,429 256x256 rotated 90"));
		Do("touch 0 Ended 250 163", "wait 0.3");
		Assert.Equal(0f, wheel.GetAngle());
	}

	[Fact]
	public void Wheel_ignores_the_centre_stops_at_a_full_turn_and_hides_behind_a_panel () {
		// 165,170 lies about ten pixels from that centre and is expected to turn nothing; the
		// moves after it go round more than a full turn in quarter steps, and the angle is
		// expected to stop at 1.
		Do("touch 0 Began 158 250", "wait 0.1", "touch 0 Moved 165 170", "wait 0.1");
		Assert.Equal(0f, wheel.GetAngle());
		foreach (string point in new[] { "250 163", "160 76", "66 163", "156 250", "250 163" })
			Do("touch 0 Moved " + point, "wait 0.1");
		Assert.Equal(1f, wheel.GetAngle());
		// With the pause panel up the wheel texture is no longer drawn.
		Do("click pause", "wait 0.1");
		Assert.False(Drew("texture"));
	}

	[Fact]
	public void Button_and_brake_areas_with_one_or_two_fingers () {
		// The first wait runs Start, which the next lines expect to have set landscape and filled
		// the private fields.
		Do("wait 0.1");
		touching1 pedals = Program.Find<touching1>();
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.NotNull(typeof(touching1).GetField("carScript", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pedals));
		Assert.NotNull(typeof(touching1).GetField("move", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pedals));
		Assert.False(Timer.starttime);
		// One finger at 1200,50 starts the timer without counting as touching; a second at 1000,50
		// sets handbreak, and touching turns true only once the first lifts.
		Do("touch 0 Began 1200 50", "wait 0.1");
		Assert.False(touching1.touching);
		Assert.True(Timer.starttime);
		Do("touch 1 Began 1000 50", "wait 0.1");
		Assert.True(touching1.handbreak);
		Assert.False(touching1.touching);
		Do("touch 0 Ended 1200 50", "wait 0.1");
		Assert.True(touching1.touching);
		// Cleared by hand to show that the finger still held at 1000,50 sets it again on the next
		// frame.
		touching1.handbreak = false;
		Do("wait 0.1");
		Assert.True(touching1.handbreak);
	}

	[Fact]
	public void Gear_toggles_reverse_and_torque () {
		// A non-zero topSpeed shows that shifting into reverse zeroes it.
		CarControleScript.topSpeed = 5;
		Do("click slide");
		Assert.Equal(-1, slider.ReverseGear);
		Assert.Equal(80f, CarControleScript.maxTorque);
		Assert.Equal(0f, CarControleScript.topSpeed);
		Do("click slide");
		Assert.Equal(1, slider.ReverseGear);
		Assert.Equal(50f, CarControleScript.maxTorque);
	}

	[Fact]
	public void Countdown_shows_seconds_left_and_opens_time_over_once () {
		// Began and Ended before any frame replace one another, so the scripts see a single Ended
		// tap; one second later the box reads 119.
		Do("touch 0 Began 640 360", "touch 0 Ended 640 360", "wait 1");
		Assert.True(Drew("box 119 "));
		// Reverse is chosen first so the time-over path can be seen to put the gear back to 1.
		Do("click slide", "wait 120");
		Assert.True(Active("timeoverpanel"));
		Assert.False(Active("crashed"));
		Assert.True(collision.hide);
		Assert.False(Drew("box"));
		Assert.Equal(1, slider.ReverseGear);
		Do("wait 2");
		Assert.Equal(1, Ads());
	}

	[Fact]
	public void Elapsed_time_counts_scaled_time_from_a_reset_scale () {
		// With the scale left at 0 no time would pass, so reading 1:05 after 65.5 s shows the
		// level setting the scale back to 1; 65 s is 1 minute 5 s and the half second is dropped.
		Time.timeScale = 0;
		Program.Load("Level1.1");
		Do("wait 65.5");
		Assert.Equal("1:05", Program.Find<TimeS>().timer.text);
		// While paused the scale is 0, so five more seconds add nothing.
		Do("click pause", "wait 5");
		Assert.Equal("1:05", Program.Find<TimeS>().timer.text);
	}

	[Fact]
	public void Parked_only_when_all_four_points_are_on_their_marks () {
		// With the car at 10,0,20 its points at offsets 2,0 and 0,4 and 2,4 sit on Mark2, Mark3
		// and Mark4, and the car itself on Mark1.
		Do("move Car 10 0 20", "wait 0.1");
		Assert.True(ParkingChecker.IsParked);
		string[] marks = { "Mark1 10 0 20", "Mark2 12 0 20", "Mark3 10 0 24", "Mark4 12 0 24" };
		foreach (string mark in marks) {
			string[] at = mark.Split(' ');
			// Shifting any one mark 1.2 along x is enough to lose the park.
			Do("move " + at[0] + " " + (float.Parse(at[1]) + 1.2f) + " 0 " + at[3], "wait 0.1");
			Assert.False(ParkingChecker.IsParked);
			Do("move " + mark, "wait 0.1");
			Assert.True(ParkingChecker.IsParked);
		}
	}

	[Fact]
	public void Parking_zone_blinks_then_completes_the_level () {
		// Reverse, a stay in the hit zone and the car 3 short of Mark1 in z put it near the spot;
		// over 60 single frames the near message is expected in 20 to 40 of them, so it blinks.
		Do("click slide", "stay hit", "move Car 10 0 17", "wait 1");
		int near = 0;
		for (int frame = 0; frame < 60; frame++) {
			Do("wait 0.017");
			near += Drew("<color=red><size=40>Near To Park") ? 1 : 0;
		}
		Assert.InRange(near, 20, 40);
		Do("move Car 10 0 20");
		bool park = false;
		// At most 180 frames, stopping once the level changes, since after the load the level's
		// GUI is gone.
		for (int frame = 0; frame < 180 && Application.loadedLevelName == "Level1.1"; frame++) {
			Do("wait 0.017");
			park |= Drew("<color=green><size=70>Park<");
		}
		Assert.True(park);
		Assert.Equal("level complete", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1:2"));
		Assert.Equal(1, slider.ReverseGear);
		Assert.Equal(1, Ads());
		Program.Load("Level1.1");
		// Pausing and resuming while parked adds one ad and the second completion another, three
		// in all since the test began.
		Do("stay hit", "move Car 10 0 17", "wait 0.3", "move Car 10 0 20", "click pause", "wait 1", "click resume", "wait 3");
		Assert.Equal("level complete", Application.loadedLevelName);
		Assert.Equal(3, Ads());
	}

	[Fact]
	public void Unlock_sets_the_next_level_only_within_the_counts () {
		// From Level2.3 the next key is Level2:4; Level2.4 would point past LockLevel.levels of 4
		// and Level3.1 past worlds of 2, so neither sets a key.
		foreach (string level in new[] { "Level2.3", "Level2.4", "Level3.1" }) {
			Program.Load(level);
			Do("wait 0.1", "click UnlockLevels");
		}
		Assert.Equal(1, PlayerPrefs.GetInt("Level2:4"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level2:5"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level3:2"));
	}

	[Fact]
	public void Crash_only_on_the_cube () {
		// Reverse is chosen first so the crash can be seen to put the gear back to 1; the hit
		// object, also a Collider, is expected not to crash the car.
		Do("wait 0.1", "click slide", "collide hit", "wait 0.1");
		Assert.False(Active("crashpanel"));
		Assert.Equal(-1, slider.ReverseGear);
		Do("collide Cube", "wait 0.1");
		Assert.True(Active("crashpanel"));
		Assert.False(Active("crashed"));
		Assert.True(collision.hide);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, slider.ReverseGear);
		Assert.Contains("sound: crush", log.ToString());
		Assert.Equal(1, Ads());
	}

	[Fact]
	public void Pause_freezes_and_resume_restores_play () {
		Do("wait 0.1", "click pause", "wait 0.1");
		Assert.True(Active("pausepanel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Ads());
		Do("click resume", "wait 0.1");
		Assert.False(Active("pausepanel"));
		Assert.True(Active("crashed"));
		Assert.False(collision.hide);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Escape_asks_to_quit_and_confirm_quits () {
		Do("wait 0.1", "key Escape", "wait 0.1");
		Assert.True(Active("quitpanel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Application.quitAsked);
		Do("click ConfirmQuit");
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void Cancel_quit_restores_pause_before_crash_before_time_over_else_play () {
		// Each round escapes, cancels and expects just one panel, in the order pause, crash, time
		// over, then play shown by crashed; clearing the flag of the panel just seen lets the next
		// one come up.
		collision car = Program.Find<collision>();
		Do("wait 0.1");
		car.IsTimeUp = true;
		Do("collide Cube", "click pause");
		string[] panels = { "pausepanel", "crashpanel", "timeoverpanel", "crashed" };
		foreach (string panel in panels) {
			Do("key Escape", "wait 0.1", "click CancelQuit", "wait 0.1");
			Assert.Equal(new[] { panel }, panels.Where(Active));
			Assert.Equal(1f, Time.timeScale);
			car.IsPaused = car.IsPaused && panel != "pausepanel";
			car.IsCrashed = car.IsCrashed && panel != "crashpanel";
			car.IsTimeUp = car.IsTimeUp && panel != "timeoverpanel";
		}
		Assert.False(collision.hide);
	}

	[Fact]
	public void Restart_reloads_the_level_and_main_menu_loads_the_menu () {
		Do("wait 0.1", "click pause");
		collision before = Program.Find<collision>();
		// A restart should build a fresh scene, so the collision found afterwards is a new
		// instance.
		Do("click restart", "wait 0.1");
		Assert.Equal("Level1.1", Application.loadedLevelName);
		Assert.NotSame(before, Program.Find<collision>());
		Assert.False(Timer.starttime);
		Assert.False(collision.hide);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Active("crashed"));
		Do("click mainmenue", "wait 0.1");
		Assert.Equal("main menu", Application.loadedLevelName);
		// Two ads in all: one from the pause and one more from restarting or going to the menu.
		Assert.Equal(2, Ads());
	}

	[Fact]
	public void Camera_button_cycles_main_one_two_main () {
		string[] cameras = { "mcam", "CameraOne", "CameraTwo" };
		// Each click moves to the next camera and leaves only it active.
		foreach (string camera in new[] { "CameraOne", "CameraTwo", "mcam" }) {
			Do("click cameraposition", "wait 0.1");
			Assert.Equal(new[] { camera }, cameras.Where(Active));
		}
	}

	[Fact]
	public void Finish_shows_restart_button_that_loads_complete_scene () {
		Do("wait 0.1", "enter", "wait 0.1");
		Assert.Contains("You Win", log.ToString());
		Assert.True(Drew("button Restart Game at 10,50 100x50"));
		// 60,75 lies inside the button at 10,50 sized 100x50, that is x from 10 to 110 and y from
		// 50 to 100.
		Do("tap 60 75", "wait 0.1");
		Assert.Equal("CompleteScene", Application.loadedLevelName);
	}

	[Fact]
	public void Escape_on_a_menu_quits_at_once () {
		// A menu scene holds only the quit script, and Escape there is expected to quit at once
		// without a panel.
		Program.Load("main menu");
		Do("wait 0.1", "key Escape", "wait 0.1");
		Assert.True(Application.quitAsked);
	}
}
