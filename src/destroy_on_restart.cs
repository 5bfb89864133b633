using UnityEngine;

/// <summary>
/// Attach to anything spawned per run so it is cleared while TunnelControl.restarting is set.
/// </summary>
public class destroy_on_restart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (TunnelControl.restarting == true)
			Destroy(this.gameObject);
	}
}
