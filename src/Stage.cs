/*
 * Serializable record for one stage: its name, stage and world ids, and unlock and completion
 * flags, each behind a plain property.
 */
using System;
using UnityEngine;

[Serializable]
public class Stage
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

	public bool Unlock
	{
		get
		{
			return this.unlock;
		}
		set
		{
			this.unlock = value;
		}
	}

	public bool Completed
	{
		get
		{
			return this.completed;
		}
		set
		{
			this.completed = value;
		}
	}

	public int Id
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	public int IdWorld
	{
		get
		{
			return this.idWorld;
		}
		set
		{
			this.idWorld = value;
		}
	}

	/// <summary>
	/// Only the name has SerializeField. Unlock, completion and both ids are private without it, so
	/// Unity's serializer skips them and they take default values after deserialization.
	/// </summary>
	[SerializeField]
	private string name;

	private bool unlock;

	private bool completed;

	private int id;

	private int idWorld;
}
