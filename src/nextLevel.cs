/*
 * On touching an End-tagged object, hides and freezes the body, then after three seconds loads the
 * scene named by levelName.
 */
using UnityEngine;

public class nextLevel : MonoBehaviour {
	
	MeshRenderer mr;
	Rigidbody rb;

	public string levelName;
	bool triggered;

	// Use this for initialization
	void Start () {
		mr = GetComponent<MeshRenderer> ();
		rb = GetComponent<Rigidbody> ();
		triggered = false;
	}
	
	// Called every physics step
	void FixedUpdate () {
		// Zeroed every physics step so the hidden body stays put until the load.
		if (triggered) {
			rb.velocity = new Vector3 (0, 0, 0);
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.transform.tag == "End")
		{
			Invoke ("LoadLevel", 3f);
			mr.enabled = false;
			rb.useGravity = false;
			triggered = true;

		}
			                 
	}

	void LoadLevel()
	{
		Application.LoadLevel (levelName);
	}
}
