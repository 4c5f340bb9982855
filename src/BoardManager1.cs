/*
 * Rotates this object in local space from the drags and twists reported by the assigned
 * ScreenTransformGesture.
 */
using UnityEngine;
using TouchScript.Gestures;

public class BoardManager1:MonoBehaviour
{
	private PinnedTransformGesture gesture;
	public ScreenTransformGesture ManipulationGesture;
	GameObject tilesManager;

	void Start ()
	{
		tilesManager = GameObject.FindWithTag ("TileManager");
	}

	private void OnEnable()
	{
		ManipulationGesture.Transformed += manipulationTransformedHandler;
	}

	private void OnDisable()
	{
		ManipulationGesture.Transformed -= manipulationTransformedHandler;
	}

	private void manipulationTransformedHandler(object sender, System.EventArgs e)
	{
		// Drag deltas are divided by screen size, so dragging half the screen height tilts 100
		// degrees about X. A horizontal drag turns the opposite way about Y, and a twist feeds Z.
		Quaternion q = Quaternion.Euler(ManipulationGesture.DeltaPosition.y / Screen.height * 200, -ManipulationGesture.DeltaPosition.x / Screen.width * 200, ManipulationGesture.DeltaRotation);
		transform.localRotation *= q;
	}
}
