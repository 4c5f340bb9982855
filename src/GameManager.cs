using UnityEngine;

/// <summary>
/// The running game's counts. AA is the instance of the current scene, set in Awake.
/// </summary>
public class GameManager : MonoBehaviour
{
	private void Awake()
	{
		GameManager.AA = this;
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

	public static GameManager AA;

	private int availableHints;

	private int currentLevelStars;
}
