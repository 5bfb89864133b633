using UnityEngine;

/// <summary>
/// No behaviour; its methods are empty.
/// </summary>
public class PlaceholderScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
