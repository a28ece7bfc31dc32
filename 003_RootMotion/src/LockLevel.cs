/*
 * On start, writes 0 under a PlayerPrefs key for each world and level not yet stored.
 */
using UnityEngine;

public class LockLevel : MonoBehaviour
{
	public static int worlds = 1;
	public static int levels = 8;

	int worldIndex;
	int levelIndex;

	void Start () 
	{
		LockLevels ();
	}

	void Update ()
	{
		
	}

	void LockLevels ()
	{
		for (int i = 0; i < worlds; i++) {
			for (int j = 0; j < levels; j++) {
				worldIndex = i + 1;
				levelIndex = j + 1;

				// Keys read like "level1:3", both numbers one-based; existing values are kept.
				if (!PlayerPrefs.HasKey ("level" + worldIndex.ToString () + ":" + levelIndex.ToString ()))
					PlayerPrefs.SetInt ("level" + worldIndex.ToString () + ":" + levelIndex.ToString (), 0);
			}
		}
	}
}
