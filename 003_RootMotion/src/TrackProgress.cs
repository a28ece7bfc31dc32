/*
 * Tracks the bike along the course on a minimap strip. trackmap must run first: it caches the
 * world distance from start to FinishPos, the screen distance between the flags, the marker's
 * starting x and the finish flag's x, and places three checkpoint markers by the same ratio.
 * Update then turns the straight-line distance of the object named "body" from start into a marker
 * x and a rounded percentage.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrackProgress : MonoBehaviour {

	public GameObject start;
	public GameObject finish;

	GameObject Bike;

	public RawImage Bikeimage;
	public RawImage StartFlag;
	public RawImage FinishFlag;

	public Text percentage;

	public RawImage cpoint1;
	public RawImage cpoint2;
	public RawImage cpoint3;


	float bkdist;
	float maplenth;

	float c1;
	float c2;
	float c3;
	float c4;

	float screenHeight;
	float screenWidth;
	float screenAspectRatio;
	public Vector2 offsetx;
	float width;
	float hight;
	float distance;
	float SFDistance;

	float bikecpos;
	float finishpos;

	Vector3 temp;

	void Update () {

		if(ApplicationModel.st){

			bkdist = Vector3.Distance(start.transform.position, GameObject.Find("body").transform.position);

			temp = Bikeimage.rectTransform.position;
			// Example: distance 200, SFDistance 400 and bkdist 50 move the marker 100 units right
			// of its start and show "25%".
			temp.x = bikecpos + (bkdist * SFDistance / distance);

			// Past the finish flag's x the marker and text stop moving while st is true.
			if(temp.x <= finishpos){
				
				Bikeimage.rectTransform.position = temp;
				percentage.text = Mathf.Round((bkdist / distance) * 100) + "%";

			}

		}else{

			temp = Bikeimage.rectTransform.position;
			temp.x = bikecpos;

			Bikeimage.rectTransform.position = temp;
			percentage.text = "0.0%";
		}

		// finish skips that limit and reuses bkdist from the last frame st was true.
		if (ApplicationModel.finish) {
			temp = Bikeimage.rectTransform.position;
			temp.x = bikecpos + (bkdist * SFDistance / distance);

			Bikeimage.rectTransform.position = temp;
			                   
			percentage.text = Mathf.Round((bkdist / distance) * 100) + "%";
		
		}
	}

	public void trackmap(){
		
		distance = Vector3.Distance(start.transform.position, GameObject.Find("FinishPos").transform.position);
		SFDistance = Vector3.Distance(StartFlag.rectTransform.position, FinishFlag.rectTransform.position);

		bikecpos = Bikeimage.rectTransform.position.x;
		finishpos = FinishFlag.rectTransform.position.x;

		c1 = Vector3.Distance(start.transform.position, GameObject.Find("ck1").transform.position);
		c2 = Vector3.Distance(start.transform.position, GameObject.Find("ck2").transform.position);
		c3 = Vector3.Distance(start.transform.position, GameObject.Find("ck3").transform.position);



		Vector3 v3 = cpoint1.rectTransform.position;
		v3.x = bikecpos + (c1 * SFDistance / distance);
		cpoint1.rectTransform.position = v3;



		Vector3 v4 = cpoint2.rectTransform.position;
		v4.x = bikecpos + (c2 * SFDistance / distance);
		cpoint2.rectTransform.position = v4;


		Vector3 v5 = cpoint3.rectTransform.position;
		v5.x = bikecpos + (c3 * SFDistance / distance);
		cpoint3.rectTransform.position = v5;

	}

}
