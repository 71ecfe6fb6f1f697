using UnityEngine;

public class DisableMultitouch : MonoBehaviour {

	void Start ()
	{
		// Only single-touch input is accepted from the first frame on.
		Input.multiTouchEnabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
