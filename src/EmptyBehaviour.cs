using UnityEngine;

/// <summary>
/// No behaviour; its methods are empty.
/// </summary>
public class EmptyBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {
		
	}
}
