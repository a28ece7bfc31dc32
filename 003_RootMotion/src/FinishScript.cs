/*
 * Fills the finish screen when it starts. The time is built from two text fields, and points are
 * added to the score. One of four star images is shown by point bracket. NextLevel and
 * backToMainMenu clear the score state shared through ApplicationModel and Checkpoint before
 * loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishScript : MonoBehaviour {

	// Use this for initialization
	public Text ctime;	
	public Text ctimeMM;
	public Text cscore;
	public Text time;
	public Text score;
	public Text points;
	public RawImage star0;
	public RawImage star1;
	public RawImage star2;
	public RawImage star3;
	void Start () {
		time.text= ctime.text + "." + ctimeMM.text;
		score.text= ( float.Parse(cscore.text)+ float.Parse(points.text)).ToString();
	
	
		// Integer division buckets points: 0–249 shows star0, 250–499 star1, 500–749 star2,
		// 750–999 star3. A quotient of 4 or more falls to star0.
		if(int.Parse(points.text)/250==3){star3.enabled=true;}
		else if(int.Parse(points.text)/250==2){star2.enabled=true;}
		else if(int.Parse(points.text)/250==1){star1.enabled=true;}
		else {star0.enabled=true;}
	}

	/// <summary>
	/// Tracks 1 to 7 advance by one and reload the current scene, which then reads the new Trackno.
	/// Any other track number returns to MainMenu.
	/// </summary>
	public void NextLevel(){

		ApplicationModel.Score=0;
		Checkpoint.scoreAtLastPoint=0;
		ApplicationModel.points=0;
		ApplicationModel.hideaddmob=true;
		if(ApplicationModel.Trackno==1)
		{
			ApplicationModel.Trackno=2;
			Application.LoadLevel(Application.loadedLevel);
		}

		else if(ApplicationModel.Trackno==2)
		{		ApplicationModel.Trackno=3;
				Application.LoadLevel(Application.loadedLevel);
		}		
		else if(ApplicationModel.Trackno==3)
		{					ApplicationModel.Trackno=4;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(ApplicationModel.Trackno==4)
		{					ApplicationModel.Trackno=5;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(ApplicationModel.Trackno==5)
		{
			ApplicationModel.Trackno=6;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(ApplicationModel.Trackno==6)
		{					ApplicationModel.Trackno=7;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(ApplicationModel.Trackno==7)
		{
			ApplicationModel.Trackno=8;
			Application.LoadLevel(Application.loadedLevel);
		}
		else
		{
			Application.LoadLevel("MainMenu");
		}
	}

	/// <summary>
	/// Unlike NextLevel, this sets distroyadd instead of hideaddmob and leaves Trackno unchanged.
	/// </summary>
	public void backToMainMenu(){
		ApplicationModel.distroyadd=true;
		ApplicationModel.Score=0;
		Checkpoint.scoreAtLastPoint=0;
		ApplicationModel.points=0;
		Application.LoadLevel("MainMenu");

	}




}
