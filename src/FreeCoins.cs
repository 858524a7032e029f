using UnityEngine;

/// <summary>
/// The game's free-coins screen; ADManager sets show when no rewarded video could be had, and
/// clears it when a reward is granted.
/// </summary>
public class FreeCoins : MonoBehaviour
{
	public static bool show;
}
