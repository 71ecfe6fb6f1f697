using UnityEngine;

public class RotateObjectC : MonoBehaviour {

	public float rotateX;
	public float rotateZ;
	public float rotateY = 5f;

	// Update is called once per frame
	void Update () {
		// Values are degrees per second; the rotation is scaled by frame time so speed does not
		// depend on frame rate.
		transform.Rotate(rotateX * Time.deltaTime, rotateY *Time.deltaTime, rotateZ * Time.deltaTime);
	}
}
