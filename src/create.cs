using UnityEngine;

/// <summary>
/// Spawns newObject at this transform on every Fire1 press.
/// </summary>
public class Create : MonoBehaviour {
	
	public Transform newObject;
	private int cubeCount = 0;
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire1"))
		{
			Instantiate (newObject,transform.position, transform.rotation);
			Debug.Log ("Cube Created");
			cubeCount++;
		}
	}
}
