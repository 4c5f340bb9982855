/*
 * Changes the hardware cursor while a key is held: K sets the custom texture and L goes back to
 * the default.
 */
using System;
using UnityEngine;

public class HideCursor : MonoBehaviour
{
	private void Start()
	{
		// Keeps this object alive across scene loads, so the key bindings still work after a scene
		// change.
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.K))
		{
			Cursor.SetCursor(this.cursorTexture, this.hotSpot, this.cursorMode);
		}
		if (Input.GetKey(KeyCode.L))
		{
			Cursor.SetCursor(null, this.hotSpot, this.cursorMode);
		}
	}

	public Texture2D cursorTexture;

	public CursorMode cursorMode;

	public Vector2 hotSpot = Vector2.zero;
}
