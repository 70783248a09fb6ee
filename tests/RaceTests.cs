/*
 * Each test drives level1 or the free ride through Play, typing trigger entries, messages to MAIN,
 * waits and key presses, then checks the printout with Screens, Lines and InOrder. Race strings
 * together one track's trigger, brief and gates. Screen headers carry flags such as game held and
 * sound paused while the game is stopped.
 */
using Xunit;
using static Game;

// The race levels: tracks, the bridge, pause, game over, the car, the controls and the world.
public class RaceTests
{
	const string FreeRide = Menu + "\nsend MAIN OnBtnFreeRide\nsend SelectControl OnBtnOkSelectedControls";

	[Fact]
	public void RaceWonInTimePaysAndSavesTheTrackAndTheLevel()
	{
		// Cancel on the brief returns to the driving controls. The race runs 30 s, so a second
		// past the start line the timer reads 29.0. The two gates and the finish are the 3 counted
		// checkpoints.
		string output = Play(Level1, "enter Start0", "show", "send MAIN CancelRace", "show", "enter Start0", "send MAIN StartRace", "show Start0", "show Checkpoints0",
			"enter StartLine0", "wait 1", "show", "show HudRace", "show Finish0", "enter CP0_1", "enter CP0_2", "show Finish0", "enter Finish0", "show", "prefs",
			"send MAIN OnBtnRestart", "wait 5.1", "show Check0", "send MAIN OnBtnMenu", "send MAIN OnBtnPlay", "show Mission2");
		string[] screens = Screens(output);
		Assert.Equal("scene level1, game held, sound paused\n  Brief \"Race brief  Start  Cancel\"\n    Image image track0\n", screens[0]);
		Assert.StartsWith("scene level1\n  ControlsCommon", screens[1]);
		Assert.Contains("Timer \"Time: 29.0", screens[2]);
		Assert.Contains("CPCounter \"0 /3\"", screens[2]);
		Assert.Contains("ExpandingMessage(Clone) \"GO\"", screens[2]);
		Assert.Contains("Message \"YOU WIN\"", screens[3]);
		Assert.Contains("Money \"Coins: 120\"", screens[3]);
		Assert.Contains("CPCounter \"3 /3\"", screens[3]);
		// The win saves the level and the track and pays 120. After the restart's loading, Check0
		// shows at z 100, and in the menu mission 2 becomes pressable.
		InOrder(output, "Start0 inactive", "Checkpoints0 active", "HudRace active position (0.00, 0.00, 0.00)", "Finish0 inactive", "Finish0 active",
			"level1Complete = 1", "money = 120", "Track0 = 1", "-- scene level1", "Check0 active position (0.00, 0.00, 100.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) renderer on",
			"Mission2 active", "interactable True");
	}

	[Fact]
	public void RaceOutOfTimeEndsLostAndOffersTheTrackAgain()
	{
		// One gate passed and then 30 s end the race lost. The start trigger returns, the gates
		// hide, and no Track0 is saved.
		string output = Play(Level1, "enter Start0", "send MAIN StartRace", "enter StartLine0", "enter CP0_1", "wait 30", "show", "show Start0", "show Checkpoints0", "prefs");
		Assert.Contains("Timer \"ENDED\"", Screens(output)[0]);
		Assert.Contains("Message \"YOU LOSE\"", Screens(output)[0]);
		InOrder(output, "Start0 active", "Checkpoints0 inactive");
		Assert.DoesNotContain("Track0", output);
	}

	[Fact]
	public void BridgeOpensOnceAllThreeTracksAreFinished()
	{
		// Finishing the third track hides Rock0. The unlock message prints once in the whole
		// output: not on a repeated race, and not after the restart, when Rock1 loads already
		// hidden.
		string output = Play(Level1, Race(0), Race(1), "show Rock0", "enter Start2", "enter StartLine2", "enter CP2_1", "enter CP2_2", "enter Finish2", "show", "show Rock0", "wait 2.1", Race(0), "show",
			"send MAIN OnBtnRestart", "wait 5.1", "send SelectControl OnBtnOkSelectedControls", "show Rock1", Race(0), "show");
		InOrder(output, "Rock0 active", "ExpandingMessage(Clone) \"Bridge unlock\"", "Rock0 inactive", "-- scene level1", "Rock1 inactive");
		Assert.Single(Lines(output, "    ExpandingMessage(Clone) \"Bridge unlock\""));
	}

	[Fact]
	public void PauseHoldsTheGameAndShowsOnlyThePausePanel()
	{
		// The two Timer lines, taken 5 s apart while paused, match, so the clock is held. The
		// second Escape brings the race HUD back.
		string output = Play(Level1, "enter Start0", "send MAIN StartRace", "enter StartLine0", "wait 0.2", "key Escape", "show", "show Timer", "wait 5", "show Timer", "key Escape", "show");
		string[] screens = Screens(output);
		Assert.Equal("scene level1, game held, sound paused\n  Pause \"Paused  Resume\"\n", screens[0]);
		Assert.Equal(Lines(output, "Timer inactive")[0], Lines(output, "Timer inactive")[1]);
		Assert.StartsWith("scene level1\n  ControlsCommon", screens[1]);
		Assert.Contains("HudRace", screens[1]);
	}

	[Fact]
	public void WaterEndsTheGameThenRestartOrMenu()
	{
		// Escape on the game-over screen opens no pause panel, and Restart passes through the
		// loading scene.
		string output = Play(Level1, "enter Water", "show", "key Escape", "show Pause", "send MAIN OnBtnRestart", "wait 5.1", "enter Water", "send MAIN OnBtnMenu");
		Assert.Contains("  GameOver \"Restart  Menu\"", Screens(output)[0]);
		Assert.Contains("Message \"YOU LOSE\"", Screens(output)[0]);
		InOrder(output, "Pause inactive", "-- scene loading", "-- scene level1", "-- scene menu");
	}

	[Fact]
	public void ResetCarGoesBackToTheLastCheckpointFacingTheLookAtPointOrItsRight()
	{
		// Without a look-at point the car faces 90°. With one it faces that point: 168.69° is
		// atan2(20, -100), the heading from (0, 0, 120) towards x 20, z 20.
		string output = Play(Level1, "enter Start0", "send MAIN StartRace", "enter StartLine0", "enter CP0_1", "enter Tree", "send MAIN ResetCar", "show Car0",
			"send MAIN SetLookAtPoint Tree", "send MAIN ResetCar", "show Car0");
		InOrder(output, "Car0 active position (0.00, 0.00, 120.00) rotation (0.00, 90.00, 0.00)", "Car0 active position (0.00, 0.00, 120.00) rotation (0.00, 168.69, 0.00)");
	}

	[Fact]
	public void ChangeCameraSwitchesToTheNextCameraInALoop()
	{
		// With two cameras, the second change wraps back to the first.
		string output = Play(Level1, "send MAIN ChangeCamera", "show Camera0", "show Camera1", "send MAIN ChangeCamera", "show Camera0", "show Camera1");
		InOrder(output, "Camera0 inactive", "Camera1 active", "Camera0 active", "Camera1 inactive");
	}

	[Fact]
	public void ChosenControlsAreSavedShownAndTickedOnTheNextLoad()
	{
		// Choice 1 shows the arrow controls and saves ControlType = 1, so after the reload
		// ToggleArrows starts ticked.
		string output = Play(Menu, "send MAIN OnBtnFreeRide", "show ToggleGSensor", "send SelectControl OnSelectControls 1", "send SelectControl OnBtnOkSelectedControls", "show", "prefs",
			"send MAIN OnBtnRestart", "wait 5.1", "show ToggleArrows");
		InOrder(output, "ToggleGSensor active", "ticked True", "scene freeride\n  ControlsCommon \"Pause  Reset  Camera\"\n  ControlsArrows", "ControlType = 1", "-- scene freeride", "ToggleArrows active", "ticked True");
		Assert.DoesNotContain("SelectControl", Screens(output)[0]);
	}

	[Fact]
	public void WheelTurnsUpToItsLimitAndBackToTheMiddleWhenLetGo()
	{
		// The input is the angle over the 200° limit, so 90 gives 0.45. The second drag is held at
		// 200 and input 1, and z 160 is -200 wrapped into 0–360.
		string output = Play(Menu, "send MAIN OnBtnFreeRide", "send SelectControl OnSelectControls 2", "send SelectControl OnBtnOkSelectedControls",
			"drag Wheel 90 0", "show DebugText", "drag Wheel 300 0", "show Wheel", "show DebugText", "release Wheel", "wait 0.25", "show DebugText", "wait 1", "show DebugText");
		InOrder(output, "\"Input value: 0.45 Angle value: 90 Pressed: True\"", "Wheel active position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 160.00)",
			"\"Input value: 1 Angle value: 200 Pressed: True\"", "Pressed: False", "\"Input value: 0 Angle value: 0 Pressed: False\"");
		// The third DebugText line, 0.25 s after release, must not read 0 yet, because the wheel
		// returns gradually.
		Assert.DoesNotContain("Angle value: 0 ", Lines(output, "DebugText")[2]);
	}

	[Fact]
	public void TrafficStopsAndHidesFarFromThePlayerAndGoesOnNearIt()
	{
		// The first two Traffic lines, a second apart, match while it is stopped. After Start1 and
		// a cancelled brief it moves, and its body shows with a colour set on the renderer.
		string output = Play(FreeRide, "wait 1", "show Traffic", "show Traffic/Body", "wait 1", "show Traffic", "enter Start1", "send MAIN CancelRace", "wait 1", "show Traffic", "show Traffic/Body");
		string[] traffic = Lines(output, "Traffic active");
		Assert.Equal(traffic[0], traffic[1]);
		Assert.NotEqual(traffic[1], traffic[2]);
		InOrder(output, "Body inactive", "Body active", "renderer on _CarColor RGBA(");
	}

	[Fact]
	public void TreesFaceThePlayerTheArrowFollowsTheCarCoinsSpinAndBillboardsOpen()
	{
		// The tree turns to face the player. From (20, 0, 20) towards (0, 0, -10), atan2(-20, -30)
		// + 360 = 213.69°; towards (0, 0, 100) after ResetCar, atan2(-20, 80) + 360 = 345.96°.
		string output = Play(FreeRide, "show Tree", "enter Start0", "send MAIN CancelRace", "send MAIN ResetCar", "wait 0.1", "show Tree", "show Arrow", "show Coin", "wait 0.5", "show Coin", "tap Billboard");
		InOrder(output, "Tree active position (20.00, 0.00, 20.00) rotation (0.00, 213.69, 0.00)", "Tree active position (20.00, 0.00, 20.00) rotation (0.00, 345.96, 0.00)",
			"Arrow active position (0.00, 20.00, 100.00) rotation (0.00, 90.00, 0.00)", "OpenURL https://example.com/");
		string[] coin = Lines(output, "Coin active");
		Assert.NotEqual(coin[0], coin[1]);
	}

	[Fact]
	public void MessagesRiseOrGrowFadeAndGo()
	{
		// Half a second after the gate, +10 has risen to y 53.12 at alpha 0.47, and GO has grown
		// to scale 57.25 at alpha 0.72. After 1.6 s more, both clones are gone.
		string output = Play(Level1, "enter Start0", "send MAIN StartRace", "enter StartLine0", "enter CP0_1", "wait 0.5", "show Messages/FloatingMessage(Clone)",
			"show Messages/ExpandingMessage(Clone)", "wait 1.6", "show");
		InOrder(output, "FloatingMessage(Clone) active position (0.00, 53.12, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) \"+10\" RGBA(1.00, 1.00, 1.00, 0.47)",
			"ExpandingMessage(Clone) active position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00) scale (57.25, 57.25, 57.25) \"GO\" RGBA(1.00, 0.80, 0.00, 0.72)");
		Assert.DoesNotContain("(Clone)", Screens(output)[0]);
	}

	[Fact]
	public void FreeRideTimerShowsTheTimeSinceTheLevelLoaded()
	{
		// The free ride timer counts up, unlike the race countdown.
		string output = Play(Menu, "send MAIN OnBtnFreeRide", "wait 3", "show Timer", "wait 2.1", "show Timer");
		InOrder(output, "\"Time: 03.0", "\"Time: 05.0");
	}
}
