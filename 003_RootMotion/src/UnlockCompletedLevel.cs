/*
 * Records a finished level in PlayerPrefs under keys joined from SHA1-hashed pieces: the world,
 * the level and a field name. It unlocks the next level in the same world by storing the hashed
 * "1", except when LevelNo is "8", and stores stars, score and time unhashed.
 */
using UnityEngine;

public class UnlockCompletedLevel : MonoBehaviour {
	
	int world;
	int level;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void UnlockCurrentCompletedLevel(string WorldNo,string LevelNo, string stars, string score, string time){
        string levelString = SecureEncript.GetSHA1HashData("level");
		if (LevelNo != "8") {
			// int.Parse throws on a non-numeric LevelNo; "3" unlocks level "4".
			string XLevelNo = (int.Parse(LevelNo) + 1).ToString ();
            PlayerPrefs.SetString(levelString + 
                SecureEncript.GetSHA1HashData( WorldNo) + ":" + SecureEncript.GetSHA1HashData(XLevelNo), 
                SecureEncript.GetSHA1HashData("1"));
		}
			
        PlayerPrefs.SetString (levelString + SecureEncript.GetSHA1HashData(WorldNo) + ":" + SecureEncript.GetSHA1HashData(LevelNo) 
            + SecureEncript.GetSHA1HashData("stars"), stars);
        PlayerPrefs.SetString (levelString + SecureEncript.GetSHA1HashData(WorldNo) + ":" + SecureEncript.GetSHA1HashData(LevelNo) 
            + SecureEncript.GetSHA1HashData("score"), score);
        PlayerPrefs.SetString (levelString + SecureEncript.GetSHA1HashData(WorldNo) + ":" + SecureEncript.GetSHA1HashData(LevelNo)
            + SecureEncript.GetSHA1HashData("time"), time);
	}
}
