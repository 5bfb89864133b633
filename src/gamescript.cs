using UnityEngine;

/// <summary>
/// Holds a player reference only; Start and Update are empty.
/// </summary>
public class gamescript : MonoBehaviour {

	public Transform player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
