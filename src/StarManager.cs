/*
 * Spinning star pickup: when either character comes within 0.51 units, it plays a sound, adds one
 * star to the current level's count and destroys itself.
 */
using System;
using UnityEngine;

public class StarManager : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (Vector3.Distance(base.transform.position, TileManager.nino.position) <= 0.51f || Vector3.Distance(base.transform.position, TileManager.nina.position) <= 0.51f)
		{
			AudioManager.Play2D("Star");
			GameManager.instance.CurrentLevelStars++;
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// Turns 100 degrees per second about the vertical axis, and still runs in the frame of the
		// pickup because Destroy takes effect after the frame ends.
		base.transform.Rotate(0f, Time.deltaTime * 100f, 0f);
	}
}
