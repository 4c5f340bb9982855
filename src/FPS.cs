/*
 * Shows an averaged frame rate in the Text component on this object and refreshes it every half
 * second.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour
{
	private void Start()
	{
		this._text = base.GetComponent<Text>();
		this.timeleft = this.updateInterval;
	}

	private void Update()
	{
		this.timeleft -= Time.deltaTime;
		// Adds up the frame rate of each frame, scaled by time scale, and divides by the frame
		// count; for example, 30 frames at 60 fps average 60.
		this.accum += Time.timeScale / Time.deltaTime;
		this.frames++;
		if (this.timeleft <= 0f)
		{
			this._text.text = "FPS - " + (this.accum / this.frames).ToString("f2");
			this.timeleft = this.updateInterval;
			this.accum = 0f;
			this.frames = 0;
		}
	}

	private float updateInterval = 0.5f;

	private float accum;

	private int frames;

	private float timeleft;

	private Text _text;
}
