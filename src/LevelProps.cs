/*
 * Holds one level's progress: its name, stars, best and last move counts and times, and unlock and
 * completion flags, each behind a plain get/set property.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelProps
{
	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}

	public int Stars
	{
		get
		{
			return this.stars;
		}
		set
		{
			this.stars = value;
		}
	}

	public int BestMoves
	{
		get
		{
			return this.bestMoves;
		}
		set
		{
			this.bestMoves = value;
		}
	}

	public int LastMoves
	{
		get
		{
			return this.lastMoves;
		}
		set
		{
			this.lastMoves = value;
		}
	}

	public float BestTime
	{
		get
		{
			return this.bestTime;
		}
		set
		{
			this.bestTime = value;
		}
	}

	public float LastTime
	{
		get
		{
			return this.lastTime;
		}
		set
		{
			this.lastTime = value;
		}
	}

	public bool LevelUnlock
	{
		get
		{
			return this.levelUnlock;
		}
		set
		{
			this.levelUnlock = value;
		}
	}

	public bool LevelComplete
	{
		get
		{
			return this.levelComplete;
		}
		set
		{
			this.levelComplete = value;
		}
	}

	/// <summary>
	/// Unity's serializer saves only these SerializeField fields.
	/// </summary>
	[SerializeField]
	private int stars;

	[SerializeField]
	private int bestMoves;

	[SerializeField]
	private int lastMoves;

	[SerializeField]
	private float bestTime;

	[SerializeField]
	private float lastTime;

	/// <summary>
	/// Starts as an empty string, so Name is never null before it is assigned.
	/// </summary>
	[SerializeField]
	private string name = string.Empty;

	/// <summary>
	/// This flag and levelComplete have no SerializeField and are private, so Unity's serializer
	/// skips them and they read as false after deserialization.
	/// </summary>
	private bool levelUnlock;

	private bool levelComplete;
}
