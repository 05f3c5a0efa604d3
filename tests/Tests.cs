/*
 * Each test gets a fresh Level1, because xUnit builds a new Tests instance per test and the
 * constructor calls Start. The tests then drive the shared static Program fields and the Engine by
 * hand. They touch the ball with tagged colliders, hold an input for a single frame, or run
 * simulated seconds. Finally they check velocity strings, the loaded scene index and the scene's
 * object list.
 */
using UnityEngine;
using Xunit;
using static Program;

public class Tests {
	public Tests () => Start ("Level1");

	static Rigidbody Body => ball.GetComponent<Rigidbody> ();

	static void Touch (string tag, bool enter = true) => Engine.Touch (ball, tag, enter);

	/// <summary>
	/// Velocity is zeroed first, so the returned string is only what one frame adds. Step itself
	/// clears Input.down, and the axes are cleared afterwards so the input lasts one frame.
	/// </summary>
	static string Push (string input) {
		Body.velocity = new Vector3 (0, 0, 0);
		Input.axes[input] = 1;
		Input.down.Add (input);
		Engine.Step ();
		Input.axes.Clear ();
		return Body.velocity.ToString ();
	}

	static void InLevel (int index) => Assert.Equal (index, Application.loadedLevel);

	static void AssertHeldAndHidden () {
		Assert.Equal ("(0, 0, 0)", Push ("Vertical"));
		Assert.False (ball.GetComponent<MeshRenderer> ().enabled || Body.useGravity);
	}

	[Fact]
	public void Roll () {
		Touch ("Ground");
		Touch ("Ground");
		Touch ("Ground", false);
		// Velocities are compared as Vector3.ToString output, rounded to two decimals.
		Assert.Equal ("(0.2, 0, 0.2)", Push ("Vertical"));
		Touch ("Ground", false);
		Assert.Equal ("(0.1, 0, -0.1)", Push ("Horizontal"));
		Touch ("Accel");
		Assert.Equal ("(0.3, 0, -0.3)", Push ("Horizontal"));
		Touch ("Accel", false);
		Assert.Equal ("(0.2, 0, -0.2)", Push ("Horizontal"));
	}

	[Fact]
	public void JumpOnlyOnGround () {
		// With no ground contact yet, Jump adds nothing.
		Assert.Equal ("(0, 0, 0)", Push ("Jump"));
		Touch ("Ground");
		Touch ("Ground");
		Touch ("Ground", false);
		Assert.Equal ("(0, 6, 0)", Push ("Jump"));
	}

	[Fact]
	public void Die () {
		Touch ("Kill");
		AssertHeldAndHidden ();
		Engine.Run (3);
		InLevel (3);
		Assert.Equal (1, characterMove.currentLevel);
	}

	[Fact]
	public void Retry () {
		Touch ("Kill");
		Engine.Run (3.02f);
		res.resetLevel ();
		// resetLevel cannot change the scene by itself, because LoadLevel only sets Engine.next,
		// which the end of Step loads.
		Engine.Step ();
		InLevel (1);
	}

	[Fact]
	public void Finish () {
		Touch ("End");
		AssertHeldAndHidden ();
		Engine.Run (3);
		InLevel (2);
	}

	[Fact]
	public void TurretFires () {
		// With the constructor's one Step, this makes 50 steps of 0.02, exactly 1 s, the turret's
		// startTime.
		Engine.Run (0.98f);
		var bullet = Engine.objects[^1].transform;
		Assert.Equal ("(20, 1, 20)", bullet.position.ToString ());
		Assert.Equal (1, bullet.rotation.y);
		Engine.Run (2);
		// Two more seconds, the repeatTime, leave a different object last in the list.
		Assert.NotSame (bullet, Engine.objects[^1].transform);
	}

	[Fact]
	public void BulletsVanishAtBounds () {
		Engine.Run (1);
		var bullet = Engine.objects[^1];
		Engine.Touch (bullet, "Ground");
		Assert.Contains (bullet, Engine.objects);
		Engine.Touch (bullet, "Bounds");
		Assert.DoesNotContain (bullet, Engine.objects);
	}

	[Fact]
	public void CameraFollows () {
		ball.transform.position = new Vector3 (1, 2, 3);
		Engine.Step ();
		// (-14, 52, -12) is the ball's (1, 2, 3) plus (-15, 50, -15).
		Assert.Equal ("(-14, 52, -12)", cam.transform.position.ToString ());
	}

	[Fact]
	public void ResetReloads () {
		var old = ball;
		Input.down.Add ("Reset");
		// The Step ends with a Load, and Build replaces ball with a new object.
		Engine.Step ();
		Assert.NotSame (old, ball);
		InLevel (1);
	}

	[Fact]
	public void MenuPlay () {
		Start ("Menu");
		menu.LoadScene (2);
		Engine.Step ();
		InLevel (2);
	}

	[Fact]
	public void MenuQuit () {
		Start ("Menu");
		menu.exitGame ();
		// Only the flag is checked; the stub exits nothing.
		Assert.True (Engine.quit);
	}
}
