/*
 * Holds game-wide state in public static fields, which other scripts read and reset directly.
 * Because the fields are static, their values outlive scene reloads through Application.LoadLevel.
 * The Start and Update methods are empty, so attaching the component does nothing.
 */
using UnityEngine;

public class ApplicationModel : MonoBehaviour
{
    public static int Trackno;
    public static int spawnpos = 0;
    public static float time;
	public static bool st = false;
	public static bool finish;
	public static bool crash_bike=false;
	public static bool hideaddmob=false;
	public static bool distroyadd=false;
	public static string Seen = string.Empty;
	public static float startTime;
	public static float stageTime;
	public static int Score=0;
	public static int bikeno=0;
	public static int back=0;
	public static bool pause= true;
	public static bool camerazoom= false;
	public static bool het = false;
	public static bool isRecording=false;
	public static float hight = 0.96f;
	public static int points;


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	

}
