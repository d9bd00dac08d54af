/*
 * Solves a two-bone arm after animation each frame. Bone lengths are measured once. Then, while
 * the target is active, the upper arm and forearm are aimed so the hand reaches the target,
 * bending toward the elbow hint. Afterwards all three bone rotations are eased toward their new
 * pose every frame.
 */
using UnityEngine;


public class ArmIK : MonoBehaviour {
	public Transform upperArm;
	public Transform foreArm;
	public Transform hand;
	public Transform elbowTarget;
	public Transform target;
 

	private float _upperArmLength;
	private float _foreArmLength;
	private float _totalLength;
	private Quaternion rotUA, tarUA, rotFA, tarFA, rotH, tarH;

	void Start () {
		_upperArmLength = (foreArm.position - upperArm.position).magnitude;
		_foreArmLength = (hand.position - foreArm.position).magnitude;
		_totalLength = _upperArmLength + _foreArmLength;
	}
	
	void LateUpdate () {
		if (target.gameObject.activeSelf)
		{
			float dist = (target.position - upperArm.position).magnitude;
			// Beyond reach, both bones point straight at the target, fully extended.
			if (dist > _totalLength)
			{
				upperArm.rotation = Quaternion.LookRotation(target.position - upperArm.position);
				foreArm.rotation = Quaternion.LookRotation(target.position - foreArm.position);
			}
			else
			{
				// Forward points at the target and up leans toward the elbow hint, which fixes the
				// plane the arm bends in.
				Quaternion rootToTargetRotation = Quaternion.LookRotation(target.position - upperArm.position, elbowTarget.position - upperArm.position);
				Vector3 toRotation = CalcUpperArmTargetByJointsLength(rootToTargetRotation, dist);
				Debug.DrawRay(toRotation, Vector3.up, Color.red);
				upperArm.rotation = Quaternion.LookRotation(toRotation);
				foreArm.rotation = Quaternion.LookRotation(target.position - foreArm.position);
			}
		}

		// Each bone slerps 10*deltaTime toward its current pose, which is about a sixth of the way
		// per frame at 60 fps.
		tarUA = upperArm.rotation;
		rotUA = Quaternion.Slerp(rotUA, tarUA, 10f * Time.deltaTime);
		upperArm.rotation = rotUA;

		tarFA = foreArm.rotation;
		rotFA = Quaternion.Slerp(rotFA, tarFA, 10f * Time.deltaTime);
		foreArm.rotation = rotFA;

		tarH = hand.rotation;
		rotH = Quaternion.Slerp(rotH, tarH, 10f * Time.deltaTime);
		hand.rotation = rotH;
	}

	private Vector3 CalcUpperArmTargetByJointsLength(Quaternion rootToTargetRotation, float distance)
	{
		Vector3 result;

		// If the target is too close for the two circles to meet, both radii use the longer bone.
		if (distance > Mathf.Abs(_upperArmLength - _foreArmLength))
			result = rootToTargetRotation * CirclesIntersectionPoint(Vector3.right * distance, _upperArmLength, _foreArmLength);
		else
		{
			if (_upperArmLength > _foreArmLength)
				result = rootToTargetRotation * CirclesIntersectionPoint(Vector3.right * distance, _upperArmLength, _upperArmLength);
			else
				result = rootToTargetRotation * CirclesIntersectionPoint(Vector3.right * distance, _foreArmLength, _foreArmLength);
		}

		return result;
	}

	private static Vector3 CirclesIntersectionPoint(Vector2 p1, float rad0, float rad1)
	{
		float p2R = p1.magnitude;

		// Lengths 1 and 1 with target distance 1.2 give arg 0.6 along the target axis and y0 0.8
		// toward the hint, returned as (0, 0.8, 0.6).
		float arg = (rad0 * rad0 - rad1 * rad1 + p2R * p2R) / (2 * p2R);
		float y0 = Mathf.Sqrt(rad0 * rad0 - arg * arg);
		Vector2 addP = arg * p1 / p2R;
		float s = addP.x + y0 * p1.y / p2R;
		float t = addP.y + y0 * p1.x / p2R;

		return new Vector3(0, t, s);
	}
}
