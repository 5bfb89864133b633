using UnityEngine;

/// <summary>
/// Keeps a target reference only; it does nothing each frame.
/// </summary>
public class Follow : MonoBehaviour {

	public Transform target;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
