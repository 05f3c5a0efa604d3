using UnityEngine;
public class cameraFollow : MonoBehaviour {
	
	public Transform target;
	private Transform camTran;

	// Use this for initialization
	void Start () {
		camTran = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed offset of -15 x, +50 y, -15 z from the target; the camera never rotates.
		camTran.position = new Vector3 (target.position.x - 15, target.position.y + 50, target.position.z - 15);
	}
}
