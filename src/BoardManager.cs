/*
 * Turns camPivot by each rotation step from the TransformGesture on this object, then tweens it
 * back to zero rotation once the gesture ends.
 */
using UnityEngine;
using TouchScript.Gestures;

public class BoardManager:MonoBehaviour
{
	public Transform camPivot;
	private TransformGesture gesture;

	private void OnEnable()
	{
		gesture = GetComponent<TransformGesture>();
		gesture.Transformed += transformedHandler;
		gesture.TransformCompleted += completedHandler;
	}

	private void OnDisable()
	{
		gesture.Transformed -= transformedHandler;
		gesture.TransformCompleted -= completedHandler;
	}

	private void completedHandler (object sender, System.EventArgs e)
	{
		// Snap back to the rest orientation once the user has finished the transformation
		iTween.RotateTo(camPivot.gameObject, Vector3.zero,1f);
	}

	private void transformedHandler (object sender, System.EventArgs e)
	{
		// Multiplying on the right applies each step about the gesture's axis in the pivot's local
		// frame, so the steps add up until the gesture ends.
		camPivot.localRotation *= Quaternion.AngleAxis(gesture.DeltaRotation, gesture.RotationAxis);
	}
}
