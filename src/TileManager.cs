using UnityEngine;

/// <summary>
/// Holds the board's two characters. Its object carries the tag "TileManager", so the board
/// finds it by tag; the pick-ups read the characters through the static fields.
/// </summary>
public class TileManager : MonoBehaviour
{
	private void Awake()
	{
		TileManager.nino = this.ninoCharacter;
		TileManager.nina = this.ninaCharacter;
	}

	public static Transform nino;

	public static Transform nina;

	public Transform ninoCharacter;

	public Transform ninaCharacter;
}
