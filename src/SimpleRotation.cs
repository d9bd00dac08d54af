using UnityEngine;

public class SimpleRotation : MonoBehaviour {
	private Vector3 tmp, curRot;
	public Vector3 rot;
	public float speed;
	// Use this for initialization
	void Start () {
		// Rotation is started here and the object snaps to it at once, so the first frame does not
		// slerp from the scene pose.
		SensorHelper.ActivateRotation();
		transform.rotation = SensorHelper.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.Slerp(transform.rotation,  SensorHelper.rotation, Time.deltaTime*speed);
	}
}
