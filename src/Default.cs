using UnityEngine;

public class Default : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		// Throws if no MarshMallowManager is on this object.
		base.gameObject.GetComponent<MarshMallowManager>().enabled = true;
	}
	
}
