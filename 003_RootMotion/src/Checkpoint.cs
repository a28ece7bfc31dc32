using UnityEngine;

/// <summary>
/// The score kept at the last checkpoint passed: ReSwapun restores it on a respawn, and the menus
/// clear it.
/// </summary>
public class Checkpoint : MonoBehaviour {

	public static int scoreAtLastPoint;
}
