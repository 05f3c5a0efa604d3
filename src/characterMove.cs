/*
 * Pushes a rigidbody from input, allows jumps only while touching Ground, and reacts to tagged
 * collisions; a Kill hit hides and freezes it, then three seconds later stores the scene index and
 * loads the death scene.
 */
using UnityEngine;

public class characterMove : MonoBehaviour {
	
	Rigidbody rbody;
	MeshRenderer mr;

	private float speed;
	public float maxSpeed;
	public float jumpForce;

	public static int currentLevel;

	/// <summary>
	/// Number of Ground contacts now touching; jumping needs it above zero, and leaving the last
	/// one halves speed, so maxSpeed 10 gives 5.
	/// </summary>
	private int onGround;
	private bool isDeaded;

	// Use this for initialization
	void Start () {
		rbody = GetComponent<Rigidbody>();
		mr = GetComponent<MeshRenderer> ();
		speed = maxSpeed;
		onGround = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (onGround > 0 && Input.GetButtonDown("Jump"))
		{
			rbody.AddForce(new Vector3(0, 1, 0) * jumpForce);
		}
	}

	void FixedUpdate()
	{
		// The axes map to diagonal world directions, so Vertical 1 at speed 10 adds force
		// (10,0,10).
		rbody.AddForce(new Vector3(1, 0, 1) * (Input.GetAxis("Vertical") * speed));
		rbody.AddForce(new Vector3(1, 0, -1) * (Input.GetAxis("Horizontal") * speed));

		if (isDeaded) {
			rbody.velocity = new Vector3 (0, 0, 0);
		}

	}

	void OnCollisionEnter(Collision col)
	{
		if (col.transform.tag == "Ground")
		{
			speed = maxSpeed;
			onGround++;
		}

		if (col.transform.tag == "Kill") {
			mr.enabled = false;
			rbody.useGravity = false;
			speed = 0;
			isDeaded = true;
			Invoke ("onDeath", 3f);
		}

		if (col.transform.tag == "Accel") {
			speed = maxSpeed * 1.5f;
		}
	}

	void OnCollisionExit(Collision col)
	{
		if (col.transform.tag == "Accel") {
			speed = maxSpeed;
		}

		if (col.transform.tag == "Ground") {
			onGround--;
			if (onGround == 0) speed = maxSpeed / 2;
		}
	}

	void onDeath()
	{
		print (Application.loadedLevel);
		currentLevel = Application.loadedLevel;
		Application.LoadLevel("DeathScene");
	}

}
