/*
 * Tilts the object from the accelerometer. The x and z readings, smoothed and optionally jittered,
 * become roll and pitch of up to 90 degrees, while yaw keeps adding the x reading.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotationAcceleration : MonoBehaviour {
	public Text txtAcc;
	[Range(-1, 1)]
	public float xr;
	public float hRotation;
	public float vRotation;
	public bool tremor;

	private Vector2 velocity, cur;
	private float cameraMovementSpeed = 0.4f;

	public float tm = 0.5f;


	void Start (){
		cur = new Vector2(Input.acceleration.x,-Input.acceleration.z);
	}

	void Update () {
		txtAcc.text = Input.acceleration.ToString ();
		hRotation -= Input.acceleration.z * cameraMovementSpeed;
		xr = Input.acceleration.x;

		float xt = xr;
		if (tremor) {
			xt += Random.Range (-0.07f, 0.07f);
		}
		cur = Vector2.SmoothDamp (cur, new Vector2(xt, -Input.acceleration.z), ref velocity, tm);
		vRotation +=  xr * cameraMovementSpeed;
		 
		// A smoothed reading of 0.5 gives 45 degrees; magnitudes of 1 or more clamp to 90.
		transform.rotation = Quaternion.Euler( Mathf.Lerp (0, 90, Mathf.Abs(cur.y)) * Mathf.Sign (cur.y), vRotation,
			Mathf.Lerp (0, 90, Mathf.Abs(cur.x)) * Mathf.Sign (cur.x)*-1);
	}

 
}
