/*
 * Spins the object without stopping while it is enabled, using one looping iTween rotation made in
 * Awake and paused or resumed as the object is enabled or disabled.
 */
using System.Collections;
using UnityEngine;

public class LoadingIcon : MonoBehaviour
{
	private void Awake()
	{
		Hashtable hashtable = new Hashtable();
		hashtable["z"] = 360f;
		hashtable["time"] = 1f;
		hashtable["looptype"] = iTween.LoopType.loop;
		iTween.RotateAdd(base.gameObject, hashtable);
		// Starts paused; OnEnable runs after Awake and resumes it.
		iTween.Pause(base.gameObject);
	}

	private void OnEnable()
	{
		iTween.Resume(base.gameObject);
	}

	private void OnDisable()
	{
		iTween.Pause(base.gameObject);
	}
}
