/*
 * Sizes and places the on-screen touch controls at startup relative to screen height. It also
 * drives the pause panel, resume, retry and return-to-menu actions. These toggle the pause, HUD
 * and button objects, set Time.timeScale, and reset the shared score fields.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {
	
	public GUITexture left;
	public GUITexture rigt;
	public GUITexture thor;
	public GUITexture breake;
	public GUITexture Jump;
	public GUITexture SR;
	public GUITexture SL;
	public GameObject pausemain;
	public GameObject hud;
	public GameObject buttons;
	GameObject Clonebike;
	GameObject Clonebike1;

	// Use this for initialization
	void Start () {
		float height = Screen.height;
		float width = Screen.width;
		float ratio = width/height;
	
		// width*(1/ratio) equals the screen height, so each button is a fraction of height. At
		// 1920x1080 the left button is 259.2 pixels square at x 5.
		left.pixelInset = new Rect(5,0,width*(1/ratio)*0.24f,width*(1/ratio)*0.24f);
		rigt.pixelInset = new Rect (width*(1/ratio)*0.2f+width*0.1f, 0, width*(1/ratio)*0.24f, width*(1/ratio)*0.24f);
		thor.pixelInset = new Rect (width-width*(1/ratio)*0.255f, 0, width*(1/ratio)*0.25f, width*(1/ratio)*0.25f);
		// Placed 2.4 button-widths from the right edge, to the left of the throttle button.
		breake.pixelInset = new Rect (width-width*(1/ratio)*0.20f*2.4f, 0, width*(1/ratio)*0.20f, width*(1/ratio)*0.20f);
		Jump.pixelInset = new Rect (5, width*(1/ratio)*0.20f+width*0.02f, width*(1/ratio)*0.20f, width*(1/ratio)*0.20f);
		SL.pixelInset = new Rect (width-width*(1/ratio)*0.20f*2f-10,width*(1/ratio)*0.20f , width*(1/ratio)*0.20f, width*(1/ratio)*0.20f);
		SR.pixelInset = new Rect (width-width*(1/ratio)*0.20f,width*(1/ratio)*0.20f , width*(1/ratio)*0.20f, width*(1/ratio)*0.20f);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape (the Android back key) opens the same freezing pause as the on-screen button.
			pasuemenu();
		}
	}

	public void pasuemenu()
	{
		pausemain.SetActive(true);
		hud.SetActive(false);
		buttons.SetActive(false);
		// A timeScale of 0 halts physics and scaled time until Continue restores it to 1.
		Time.timeScale=0;
	}
	/// <summary>
	/// Opens the same panels as pasuemenu but leaves timeScale untouched, so the game keeps
	/// running.
	/// </summary>
	public void pasuemenu1()
	{
		pausemain.SetActive(true);
		hud.SetActive(false);
		buttons.SetActive(false);
		
	}
	public void Continue(){
		Time.timeScale=1;
		pausemain.SetActive(false);
		hud.SetActive(true);
		buttons.SetActive(true);
		
	}

	public void Mainmenu(){
		ApplicationModel.distroyadd=true;
		// timeScale is static and survives the scene load, so it must be reset here or the menu
		// would start frozen.
		Time.timeScale=1;
		Checkpoint.scoreAtLastPoint=0;
		ApplicationModel.Score=0;
		ApplicationModel.points=0;
		ApplicationModel.isRecording=false;
		Everyplay.StopRecording();
		Application.LoadLevel("MainMenu");
	}

	public void Retrylevel(){
		Time.timeScale=1;
		// Clearing spawnpos makes the reloaded level start from the beginning rather than a
		// checkpoint.
		ApplicationModel.spawnpos=0;	
		Checkpoint.scoreAtLastPoint=0;
		ApplicationModel.Score=0;
		ApplicationModel.points=0;
		ApplicationModel.hideaddmob=true;
		Application.LoadLevel(Application.loadedLevel);
	}

	void respawnx(){
			
		}
}
