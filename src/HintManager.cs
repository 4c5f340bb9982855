/*
 * Spinning hint pickup: when either character comes within 0.51 units, it plays a sound, adds one
 * available hint and destroys itself.
 */
using System;
using UnityEngine;

public class HintManager : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// Checks both static character transforms every frame, so both must be set before this
		// runs.
		if (Vector3.Distance(base.transform.position, TileManager.nino.position) <= 0.51f || Vector3.Distance(base.transform.position, TileManager.nina.position) <= 0.51f)
		{
			AudioManager.Play2D("TakeHint");
			GameManager.instance.AvailableHints++;
			UnityEngine.Object.Destroy(base.gameObject);
		}
		base.transform.Rotate(0f, Time.deltaTime * 100f, 0f);
	}
}
