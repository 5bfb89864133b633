/*
 * Destroys any object entering this trigger one second after entry.
 */
using UnityEngine;

public class DestroyOnTouch : MonoBehaviour {


	
	void OnTriggerEnter (Collider other)
	{
		Destroy(other.gameObject,1);
	}

}
