// The start: builds each scene in code and plays the player's part.
using UnityEngine;

public static class Program {
	/// <summary>
	/// Build resets ball and cam for every scene, but menu and res keep the last component created,
	/// even after its scene is unloaded.
	/// </summary>
	public static GameObject ball, cam;
	public static menuScript menu;
	public static resScript res;

	/// <summary>
	/// scenes and build must be set before Load, which looks the name up in scenes and then calls
	/// build. The single Step then runs each new script's Start.
	/// </summary>
	public static void Start (string scene) {
		Engine.scenes = new[] { "Menu", "Level1", "Level2", "DeathScene" };
		Engine.build = Build;
		Engine.quit = false;
		Engine.Load (scene);
		Engine.Step ();
	}

	static void Build (string scene) {
		// Scenes without a ball leave these null, so Show prints blank positions instead of
		// objects from an unloaded scene.
		ball = cam = null;
		if (scene == "Menu") menu = new GameObject ().AddComponent<menuScript> ();
		if (scene == "DeathScene") res = new GameObject ().AddComponent<resScript> ();
		// Only scene names beginning with "Level" get the ball, camera, manager and turret.
		if (!scene.StartsWith ("Level")) return;
		ball = new GameObject ();
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<MeshRenderer> ();
		var move = ball.AddComponent<characterMove> ();
		move.maxSpeed = 10;
		move.jumpForce = 300;
		// Level1 leads to Level2; any other level leads back to Menu.
		ball.AddComponent<nextLevel> ().levelName = scene == "Level1" ? "Level2" : "Menu";
		cam = new GameObject ();
		cam.AddComponent<cameraFollow> ().target = ball.transform;
		new GameObject ().AddComponent<gameManager> ();
		var bullet = new GameObject ();
		bullet.AddComponent<Rigidbody> ();
		bullet.AddComponent<deleteObject> ();
		// The bullet leaves Engine.objects, so it is never stepped, but spawn.bullet still refers
		// to it as the template to copy.
		Object.Destroy (bullet); // a prefab: kept out of the scene
		var turret = new GameObject ();
		turret.transform.position = new Vector3 (20, 1, 20);
		turret.transform.rotation.y = 1;
		var spawn = turret.AddComponent<bulletSpawn> ();
		spawn.bullet = bullet;
		spawn.startTime = 1;
		spawn.repeatTime = 2;
	}

	/// <summary>
	/// The scene name comes from indexing scenes with Application.loadedLevel, which Load sets.
	/// </summary>
	static void Show (string what, float seconds) {
		Engine.Run (seconds);
		System.Console.WriteLine ($"{what}: {Engine.scenes[Application.loadedLevel]}, ball {ball?.transform.position}, camera {cam?.transform.position}");
	}

	static void Main () {
		Start ("Menu");
		menu.LoadScene (1);
		Show ("play", 0.1f);
		Engine.Touch (ball, "Ground");
		Input.axes["Vertical"] = 1;
		Show ("rolling", 1);
		Engine.Touch (ball, "Kill");
		// The runs after Kill and End are 3.1 s, a little over the 3 s the tests need to change
		// scene.
		Show ("killed", 3.1f);
		res.resetLevel ();
		Show ("retry", 0.1f);
		Engine.Touch (ball, "End");
		Show ("next level", 3.1f);
		Engine.Touch (ball, "End");
		Show ("back to the menu", 3.1f);
		menu.exitGame ();
		// Run stops as soon as quit is set, so 60 s is only an upper bound.
		Show ("quit", 60);
	}
}
