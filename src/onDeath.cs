using UnityEngine;

/// <summary>
/// Shares its name with characterMove.onDeath but has no behaviour.
/// </summary>
public class onDeath : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
