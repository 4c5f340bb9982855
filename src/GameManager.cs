using UnityEngine;

/// <summary>
/// The running game's counts. instance holds the current scene's one, set in Awake.
/// </summary>
public class GameManager : MonoBehaviour
{
	private void Awake()
	{
		GameManager.instance = this;
	}

	public int AvailableHints
	{
		get
		{
			return this.availableHints;
		}
		set
		{
			this.availableHints = value;
		}
	}

	public int CurrentLevelStars
	{
		get
		{
			return this.currentLevelStars;
		}
		set
		{
			this.currentLevelStars = value;
		}
	}

	public static GameManager instance;

	private int availableHints;

	private int currentLevelStars;
}
