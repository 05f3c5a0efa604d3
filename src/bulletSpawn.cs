using UnityEngine;

public class bulletSpawn : MonoBehaviour {

	public GameObject bullet;
	public float startTime;
	public float repeatTime;

	// Use this for initialization
	void Start () {
		// Spawn is called by name, so renaming that method silently stops the turret firing.
		InvokeRepeating ("Spawn", startTime, repeatTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Spawn()
	{
		Instantiate (bullet, gameObject.transform.position, gameObject.transform.rotation);
	}
}
