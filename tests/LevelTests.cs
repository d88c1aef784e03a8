/*
 * Plays level 1 of world 1 through Play.Level and checks the ball element: its camera rig at
 * start, look control and its return, the pill's slowdown, the moving brick, the hot tint, the
 * pill and exit triggers and the part animations on exit and on failure. Play.Level resets the
 * host and reaches the level from the menu by taps and a 0.5 second wait, so each test starts from
 * the same state. Tests run one at a time because the assembly attribute in Play turns off
 * parallel runs, and they share the static host, time and settings.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Builds the expected direction as a string: forward tilted by y degrees about the left axis,
	/// then turned by x degrees about up, so the 0.## rounding of Vector3.ToString serves as the
	/// tolerance; Turned(0, -25) is about (0, -0.42, 0.91), pitched down 25 degrees, and
	/// Turned(-10, 0) is about (-0.17, 0, 0.98), turned 10 degrees left.
	/// </summary>
	static string Turned(float x, float y) => (Quaternion.AngleAxis(x, Vector3.up) * Quaternion.AngleAxis(y, Vector3.left) * Vector3.forward).ToString();

	[Fact]
	public void StartMakesTheBallWithItsMeshAndCameraRig()
	{
		ElementBall ball = Play.Level();
		Assert.Null(ball.transform.parent);
		Assert.Equal("MeshParent", ball.getBallMeshTransform().parent.gameObject.name);
		Transform camera = ball.getCameraTransform();
		Assert.Equal("CameraParent", camera.parent.gameObject.name);
		Assert.Equal("(0, 1.9, -2.8)", camera.position.ToString());
		// The camera is expected to look 25 degrees down, and the marker named StartDirection is
		// no longer found once the level has started.
		Assert.Equal(Turned(0, -25), camera.forward.ToString());
		Assert.Null(Play.Find("StartDirection"));
		Assert.True(ball.GetComponent<BoxCollider>().isTrigger);
		Assert.True(ball.GetComponent<Rigidbody>().isKinematic);
		// Checked to three decimal places: -2.8 + 0.906 / 4 is -2.8 + 0.2265, about -2.574.
		Assert.Equal(-2.8f + 0.906f / 4, ElementBall.gameCameraPositionZ, 3);
	}

	[Fact]
	public void LookTurnsTheRigSmoothedAndClampedAndStopLookTurnsItBack()
	{
		ElementBall ball = Play.Level();
		Transform rig = ball.getCameraTransform().parent;
		// After lookAt(1, 0) and then a zero input the rig is still 10 degrees to the left rather
		// than straight ahead.
		ball.lookAt(1, 0);
		ball.lookAt(0, 0);
		Assert.Equal(Turned(-10, 0), rig.forward.ToString());
		// A large input of (10, 10) ends at 70 degrees across and 45 degrees down, the clamp the
		// test name refers to.
		ball.lookAt(10, 10);
		Assert.Equal(Turned(-70, -45), rig.forward.ToString());
		ball.stopLook();
		// Still turned after 0.2 seconds but straight ahead by 0.35, so the smoothed return takes
		// between the two.
		Play.Run("wait 0.2");
		Assert.NotEqual("(0, 0, 1)", rig.forward.ToString());
		Play.Run("wait 0.15");
		Assert.Equal("(0, 0, 1)", rig.forward.ToString());
	}

	[Fact]
	public void PillShakeSlowsTimeAndWidensThenNarrowsTheView()
	{
		ElementBall ball = Play.Level();
		Camera camera = ball.getCameraTransform().GetComponent<Camera>();
		ball.onPillRecieved();
		// Taking the pill halves Time.timeScale at once; the view is above 75 degrees at 2
		// seconds, below 62 at 3.9, and by 4.4 time runs at 1, the view is back at 60 and the rig
		// faces straight ahead.
		Assert.True(ball.isPillAnimationNow());
		Assert.Equal(0.5f, Time.timeScale);
		Play.Run("wait 2");
		Assert.True(camera.fieldOfView > 75);
		Play.Run("wait 1.9");
		Assert.True(camera.fieldOfView < 62);
		Play.Run("wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(60, camera.fieldOfView);
		Assert.Equal("(0, 0, 1)", ball.getCameraTransform().parent.forward.ToString());
	}

	[Fact]
	public void MovingBrickGoesBackAndForthAndCarriesALinkedBall()
	{
		ElementBall ball = Play.Level();
		ElementMovingBrick brick = Play.Get<ElementMovingBrick>("MovingBrick");
		ball.onMovingBrickContact(brick);
		// Linking the ball to the brick makes the ball follow it: over 0.5 seconds the ball's z
		// changes by the brick's z change, to three places.
		float start = brick.transform.position.z;
		Play.Run("wait 0.5");
		Assert.Equal(brick.transform.position.z - start, ball.getPosition().z, 3);
		ball.onMovingBrickContactEnd();
		Vector3 left = ball.getPosition();
		float highest = 0;
		// 240 host steps after unlinking: the brick's highest z is 2 to one decimal and it ends
		// below 1, while the unlinked ball has not moved.
		for (int i = 0; i < 240; i++)
		{
			EngineHost.Step();
			highest = System.Math.Max(highest, brick.transform.position.z);
		}
		Assert.Equal(2, highest, 1);
		Assert.True(brick.transform.position.z < 1);
		Assert.Equal(left.ToString(), ball.getPosition().ToString());
	}

	[Fact]
	public void HotTimeTintsTheBallMeshTowardRed()
	{
		ElementBall ball = Play.Level();
		Material material = Play.Get<MeshRenderer>("BallMesh").material;
		// At hot time 0.5 green and blue are 0.5, and at 1 they are 0, with red staying 1 in both.
		ball.setHotTime(0.5f);
		Assert.Equal((1f, 0.5f, 0.5f), (material.color.r, material.color.g, material.color.b));
		ball.setHotTime(1);
		Assert.Equal((1f, 0f, 0f), (material.color.r, material.color.g, material.color.b));
	}

	[Fact]
	public void MovingIntoThePillTakesItAndIntoTheExitStartsTheExit()
	{
		Play.Level();
		// Moving the ball to z 2 takes the pill, which is then no longer found and time runs at
		// half speed; moving on to z 4 reaches the exit, which hides the ball mesh and sets
		// cameFromLevel.
		Play.Run("move Ball 0 0 2");
		Assert.Null(Play.Find("Pill"));
		Assert.Equal(0.5f, Time.timeScale);
		Play.Run("move Ball 0 0 4");
		Assert.False(Play.Get<MeshRenderer>("BallMesh").enabled);
		Assert.True(GameSettings.cameFromLevel);
	}

	[Fact]
	public void ExitAnimationDropsThePartsAndEndsTheGame()
	{
		ElementBall ball = Play.Level();
		Play.Run("move Ball 0 0 4");
		// On exit gravity points up, at +9.8 on y, and only one part has its collider on in the
		// first frame and two after one more step; level 2 is unlocked at this point.
		Assert.Equal("(0, 9.8, 0)", Physics.gravity.ToString());
		Assert.Equal(1, ball.partsHolder.Parts.Count(p => p.GetComponent<MeshCollider>().enabled));
		EngineHost.Step();
		Assert.Equal(2, ball.partsHolder.Parts.Count(p => p.GetComponent<MeshCollider>().enabled));
		Assert.Equal(2, GameSettings.OpenLevels);
		Play.Run("wait 1");
		Assert.NotEqual("(0, 0, 1)", ball.partsHolder.Parts[0].transform.forward.ToString());
		// After 1 second the parts have turned, the parts trigger has moved back to about 4 -
		// 0.667, roughly 3.3, and every part is above 0.5 on y.
		Assert.Equal(4 - 1 / 1.5f, Play.Find("BallPartsTrigger").transform.position.z, 1);
		Assert.All(ball.partsHolder.Parts, p => Assert.True(p.transform.position.y > 0.5f));
		Play.Run("wait 3");
		// Four parts are still active at 4 seconds and none at 4.6; the scene is still
		// world1_level1 at 5.4 and GameComplete by 5.6.
		Assert.Equal(4, ball.partsHolder.Parts.Count(p => p.gameObject.activeInHierarchy));
		Play.Run("wait 0.6");
		Assert.Equal(0, ball.partsHolder.Parts.Count(p => p.gameObject.activeInHierarchy));
		Play.Run("wait 0.8");
		Assert.Equal("world1_level1", EngineHost.sceneName);
		Play.Run("wait 0.2");
		Assert.Equal("GameComplete", EngineHost.sceneName);
	}

	[Fact]
	public void FailingPartsFallTintedAndCrashOnce()
	{
		ElementBall ball = Play.Level();
		// Sound is switched on so that the crash prints its sound line, and the animation type is
		// set to HotFail directly, without playing the level up to a failure.
		GameSettings.SoundOn = true;
		Play.Get<GameAnimationManager>("Game").animationNowType = GameAnimationType.HotFail;
		ball.partsHolder.DestroyAnimation(-Vector3.up);
		// A hot failure tints the part so that its green is 0.
		Assert.Equal(0, ball.partsHolder.Parts[0].GetComponent<Renderer>().material.color.g);
		// The first part's rigidbody is kinematic at 0.09 seconds; by 0.59 the part has fallen
		// below -0.2 on y, and exactly one Boom line is printed for all the parts.
		Play.Run("wait 0.09");
		Assert.True(ball.partsHolder.Parts[0].GetComponent<Rigidbody>().isKinematic);
		Play.Run("wait 0.5");
		Assert.True(ball.partsHolder.Parts[0].transform.position.y < -0.2f);
		Assert.Equal(1, Play.Count("sound Boom"));
	}
}
