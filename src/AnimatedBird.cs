/*
 * Spins the object about one local axis at a speed picked once per instance, slows its child
 * animation clips, and can bob it up and down; Awake sets the speed before Update reads it.
 */
using System;
using UnityEngine;

public class AnimatedBird : MonoBehaviour
{
	private void Awake()
	{
		this.myTransform = base.transform;
		// Picked between speedRange.x and speedRange.y and used for two things: degrees per second
		// of rotation, and the bobbing frequency.
		this.speed = UnityEngine.Random.Range(this.speedRange.x, this.speedRange.y);
	}

	private void Start()
	{
		foreach (Animation animation in base.GetComponentsInChildren<Animation>())
		{
			// Halves the playback speed of the clip with this name on every child Animation.
			animation["Take 001"].speed = 0.5f;
		}
	}

	private void Update()
	{
		// Only one axis turns: the x flag beats y, and y beats z.
		if (this.xRotation)
		{
			this.myTransform.Rotate(Vector3.right * Time.deltaTime * this.speed);
		}
		else if (this.yRotation)
		{
			this.myTransform.Rotate(Vector3.up * Time.deltaTime * this.speed);
		}
		else if (this.zRotation)
		{
			this.myTransform.Rotate(Vector3.forward * Time.deltaTime * this.speed);
		}
		if (this.move)
		{
			// Sets y outright from the sine, so the object swings between world heights -1 and 1
			// whatever height it started at; with speed 10 one cycle takes about 6.3 seconds.
			this.myTransform.position = new Vector3(this.myTransform.position.x, Mathf.Sin(Time.time * this.speed * 0.1f), this.myTransform.position.z);
		}
	}

	public bool xRotation;

	public bool yRotation;

	public bool zRotation;

	public Vector2 speedRange;

	public bool move;

	private Transform myTransform;

	private float speed;
}
