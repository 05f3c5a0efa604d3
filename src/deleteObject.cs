using UnityEngine;

public class deleteObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		// Bullets vanish only on hitting Bounds; other hits leave them alive.
		if (col.transform.tag == "Bounds")
			Destroy (gameObject);
	}
}
