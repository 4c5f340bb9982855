// Stand-in for TouchScript's transform gestures: a small working replacement; the host feeds the pointers a touch screen would give.
using System;
using System.Linq;
using UnityEngine;

namespace TouchScript.Gestures
{
	public abstract class TransformGestureBase : MonoBehaviour
	{
		public event EventHandler<EventArgs> Transformed, TransformCompleted;
		/// <summary>How far the pointers' centre moved, in pixels.</summary>
		public Vector3 DeltaPosition { get; private set; }
		/// <summary>How far the line from the first pointer to the second turned, in degrees, counter-clockwise positive.</summary>
		public float DeltaRotation { get; private set; }
		/// <summary>The normal of the screen plane.</summary>
		public Vector3 RotationAxis => Vector3.forward;

		public void MovePointers(Vector2[] from, Vector2[] to)
		{
			DeltaPosition = new Vector3(to.Average(p => p.x) - from.Average(p => p.x), to.Average(p => p.y) - from.Average(p => p.y), 0);
			DeltaRotation = from.Length < 2 ? 0 : (Direction(to) - Direction(from) + 540) % 360 - 180;
			Transformed?.Invoke(this, EventArgs.Empty);
		}

		public void ReleasePointers() => TransformCompleted?.Invoke(this, EventArgs.Empty);

		private static float Direction(Vector2[] p) => MathF.Atan2(p[1].y - p[0].y, p[1].x - p[0].x) * 180 / MathF.PI;
	}

	public class TransformGesture : TransformGestureBase { }
	public class ScreenTransformGesture : TransformGestureBase { }
	public class PinnedTransformGesture : TransformGestureBase { }
}
