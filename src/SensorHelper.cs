using UnityEngine;

/// <summary>
/// The device's rotation from the gyroscope, in the left-handed world frame of the camera and the
/// model.
/// </summary>
public static class SensorHelper {
	public static Quaternion rotation {
		get {
			Quaternion attitude = Input.gyro.attitude;
			// The right-handed attitude is mirrored, then turned so that a device lying flat looks
			// down.
			return Quaternion.Euler (90, 0, 0) * new Quaternion (attitude.x, attitude.y, -attitude.z, -attitude.w);
		}
	}

	public static void ActivateRotation () {
		Input.gyro.enabled = true;
	}
}
