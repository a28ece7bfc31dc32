/*
 * Spawns the player's bike for a race and skins it. Start picks the prefab from the PlayerPrefs
 * "PlayerBike" number, switches on the track object matching ApplicationModel.Trackno, hands Res a
 * spawn point, then clears ApplicationModel.st and asks the MiniMap's TrackProgress to lay out its
 * markers. Res clones the prefab as "ActiveBike", sets score and start time, and loads each child
 * mesh's texture from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReSwapun : MonoBehaviour {
	
	public GameObject bike1;
	public GameObject bike2;
	public GameObject bike3;
	public GameObject bike4;
	public GameObject bike5;
	GameObject bike;
	public GameObject pos;
	public GameObject posup;

	public GameObject CloneBike1;

	public Text Temptimer;
	public GameObject t1;
	public GameObject t2;
	public GameObject t3;
	public GameObject t4;
	public GameObject t5;
	public GameObject t6;
	public GameObject t7;
	public GameObject t8;


	GameObject xx;
	// Use this for initialization
	void Start () {
		
		// Values 1 to 5 choose a prefab; any other value leaves bike unassigned for Res.
		switch(PlayerPrefs.GetInt("PlayerBike")) {
		case 1:	
			bike = bike1;
			break;
		case 2:	
			bike = bike2;
			break;
		case 3:	
			bike = bike3;
			break;
		case 4:	
			bike = bike4;
			break;
		case 5:	
			bike = bike5;
			break;
		}


		// Only the track matching Trackno is switched on; numbers outside 1 to 8 switch on none.
		switch(ApplicationModel.Trackno) {
		case 1:	
			t1.SetActive (true);
			break;
		case 2:	
			t2.SetActive (true);
			break;
		case 3:	
			t3.SetActive (true);
			break;
		case 4:	
			t4.SetActive (true);
			break;
		case 5:	
			t5.SetActive (true);
			break;
		case 6:	
			t6.SetActive (true);
			break;
		case 7:	
			t7.SetActive (true);
			break;
		case 8:	
			t8.SetActive (true);
			break;
		default:
			break;
		}

		// On "level7", tracks 2, 6 and 8 start at posup; every other case starts at pos.
		if(ApplicationModel.Seen == "level7"){
			if(ApplicationModel.Trackno == 2){
				Res(posup.transform);
			}else if(ApplicationModel.Trackno == 6){
				Res(posup.transform);
			}else if(ApplicationModel.Trackno == 8){
				Res(posup.transform);
			}else{
				Res(pos.transform);
			}
		}else{
			Res(pos.transform);
		}

		// Res has just set st to true; resetting it here leaves TrackProgress showing the bike at
		// the start flag with "0.0%".
		ApplicationModel.st = false;		
		GameObject.Find ("MiniMap").GetComponent<TrackProgress> ().trackmap ();
	}
		
	/// <summary>
	/// A non-null trns resumes a run: Score returns to Checkpoint.scoreAtLastPoint and startTime is
	/// pushed back by the seconds shown in Temptimer. Example: Time.time 100 and text "12.5" give
	/// startTime 87.5, so Time.time minus startTime is 12.5 again.
	/// </summary>
	public void Res(Transform trns){
		if (trns != null) {
			ApplicationModel.st = true;

			CloneBike1 = Instantiate (bike, trns.position, trns.rotation) as GameObject;
			ApplicationModel.Score = Checkpoint.scoreAtLastPoint;
			ApplicationModel.startTime = Time.time - float.Parse(Temptimer.text);
		} 
		else {

			// With no spawn point the run restarts at zero score, reusing Start's pos or posup
			// choice with bike1's rotation.
			ApplicationModel.Score = 0;
			if(ApplicationModel.Seen == "level7"){
				if(ApplicationModel.Trackno == 2){
					CloneBike1 = Instantiate (bike, posup.transform.position, bike1.transform.rotation) as GameObject;
				}else if(ApplicationModel.Trackno == 6){
					CloneBike1 = Instantiate (bike, posup.transform.position, bike1.transform.rotation) as GameObject;
				}else if(ApplicationModel.Trackno == 8){
					CloneBike1 = Instantiate (bike, posup.transform.position, bike1.transform.rotation) as GameObject;
				}else{
					CloneBike1 = Instantiate (bike, pos.transform.position, bike1.transform.rotation) as GameObject;
				}
			}else{
				CloneBike1 = Instantiate (bike, pos.transform.position, bike1.transform.rotation) as GameObject;
			}
				
		}
		CloneBike1.SetActive (true);
		// Instantiate names the copy with a "(Clone)" suffix; this gives it a fixed name instead.
		CloneBike1.name = "ActiveBike";

		// Each branch loads "BikeN/<index>/<material>" from Resources, with the index from
		// "bikeNmat" and the "(Instance)" suffix Unity adds to copied materials stripped; "Body
		// (Instance)" with bike2mat 3 loads "Bike2/3/Body". A missing file leaves the texture
		// null.
		switch (PlayerPrefs.GetInt("PlayerBike")) {
		case 1:
			{
				MeshRenderer[] renderers = CloneBike1.GetComponentsInChildren<MeshRenderer> ();
				int materialIndex = PlayerPrefs.GetInt ("bike1mat");
				foreach (MeshRenderer renderer in renderers) {
					renderer.material.mainTexture = (Resources.Load (
						"Bike1/" + materialIndex + "/" + renderer.material.name.Replace ("(Instance)", string.Empty).TrimEnd (),
						typeof(Texture))
						as Texture);
				}
				break;
			}
		case 2:
			{
				MeshRenderer[] renderers = CloneBike1.GetComponentsInChildren<MeshRenderer> ();
				int materialIndex = PlayerPrefs.GetInt ("bike2mat");
				foreach (MeshRenderer renderer in renderers) {
					renderer.material.mainTexture = (Resources.Load (
						"Bike2/" + materialIndex + "/" + renderer.material.name.Replace ("(Instance)", string.Empty).TrimEnd (),
						typeof(Texture))
						as Texture);
				}
				break;
			}
		case 3:
			{
				MeshRenderer[] renderers = CloneBike1.GetComponentsInChildren<MeshRenderer> ();
				int materialIndex = PlayerPrefs.GetInt ("bike3mat");
				foreach (MeshRenderer renderer in renderers) {
					renderer.material.mainTexture = (Resources.Load (
						"Bike3/" + materialIndex + "/" + renderer.material.name.Replace ("(Instance)", string.Empty).TrimEnd (),
						typeof(Texture))
						as Texture);
				}
				break;
			}
		case 4:
			{
				MeshRenderer[] renderers = CloneBike1.GetComponentsInChildren<MeshRenderer> ();
				int materialIndex = PlayerPrefs.GetInt ("bike4mat");
				foreach (MeshRenderer renderer in renderers) {
					renderer.material.mainTexture = (Resources.Load (
						"Bike4/" + materialIndex + "/" + renderer.material.name.Replace ("(Instance)", string.Empty).TrimEnd (), 
						typeof(Texture))
						as Texture);
				}
				break;
			}
		case 5:
			{
				MeshRenderer[] renderers = CloneBike1.GetComponentsInChildren<MeshRenderer> ();
				int materialIndex = PlayerPrefs.GetInt ("bike5mat");
				foreach (MeshRenderer renderer in renderers) {
					renderer.material.mainTexture = (Resources.Load (
						"Bike5/" + materialIndex + "/" + renderer.material.name.Replace ("(Instance)", string.Empty).TrimEnd (), 
						typeof(Texture))
						as Texture);
				}
				break;
			}
		}
	}
}
