/*
 * Scrolls the renderer's main texture each frame by moving a stored offset, either steadily or
 * back and forth.
 */
using UnityEngine;

public class AnimatedTexture : MonoBehaviour
{
	private void Update()
	{
		if (this.easeType == AnimatedTexture.EaseType.Lineal)
		{
			this.offSet -= Time.deltaTime * this.offSetSpeed;
		}
		else if (this.easeType == AnimatedTexture.EaseType.Sin)
		{
			// Each frame moves by sin of elapsed time times 0.01, not by frame time, so the
			// direction flips over time and the distance depends on frame rate.
			this.offSet -= Mathf.Sin(Time.time) * this.offSetSpeed * 0.01f;
		}
		base.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", this.offSet);
	}

	public AnimatedTexture.EaseType easeType;

	public Vector2 offSetSpeed = new Vector2(1f, 1f);

	private Vector2 offSet;

	public enum EaseType
	{
		Lineal,
		Sin
	}
}
