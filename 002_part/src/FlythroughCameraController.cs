/*
 * Drives a menu camera that flies along three iTween spline paths: a bike garage view, a world and
 * level map, and a settings or tutorial view. It also manages the menu UI around those views.
 * Update raycasts each click against scene colliders, and the zoom methods pick a path by raising
 * one of the bike, map or setings flags and tweening that path's percentage with iTween. OnGUI
 * places the camera from that percentage while its flag is up. Each tween's oncomplete handler
 * lowers the flag and toggles the matching At*Position flag, which zoomoutbike later reads to
 * choose which path to run backwards. Bike stats, points, the chosen bike and tutorial progress
 * live in PlayerPrefs, which are seeded on first run and read by the progress bars and the upgrade
 * methods.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


/// <summary>
/// Holds three parallel path sets: movePath/lookPath/lookTarget/percentage for the bike view, the
/// 1-suffixed set for the map, and the 2-suffixed set for settings. Each set moves only while its
/// own flag is true.
/// </summary>
[System.Serializable]
public class FlythroughCameraController: MonoBehaviour {	
	
	public Text testtext ;
	public Transform[] movePath ;          //an array of transforms to build the camera's movement path.
	public Transform[] lookPath ;          //an array of transforms to build the camera's look target path.
	public Transform lookTarget ;          //the current look target point.
	/// <summary>
	/// Position on the bike path, from 0 at the first node to 1 at the last. SlidePercentage writes
	/// it on every tween update.
	/// </summary>
	public float percentage ;	           //the percentage along the path that the camera is to be at.
	public Transform[] movePath1 ;          //an array of transforms to build the camera's movement path.
	public Transform[] lookPath1 ;          //an array of transforms to build the camera's look target path.
	public Transform lookTarget1 ;          //the current look target point.
	public float percentage1 ;	           //the percentage along the path that the camera is to be at.
	public Transform[] movePath2 ;          //an array of transforms to build the camera's movement path.
	public Transform[] lookPath2 ;          //an array of transforms to build the camera's look target path.
	public Transform lookTarget2 ;          //the current look target point.
	public float percentage2 ;	           //the percentage along the path that the camera is to be at.
	/// <summary>
	/// bike, map and setings mean "OnGUI should keep moving the camera along this path". They are
	/// raised by the zoom methods and lowered by the tween's oncomplete handler, so the camera
	/// stops being repositioned once it arrives.
	/// </summary>
	public bool bike = false ;
	public bool map = false ;	
	public bool setings = false ;
	public bool level = false;
	/// <summary>
	/// The At*Position flags record which view the camera last arrived at. The stop handlers toggle
	/// them, so the same handler means "arrived" on the way in and "left" on the way back.
	/// </summary>
	public bool AtbikePosition = false;
	public bool AtmapPosition = false;
	public bool AtsetingsPosition = false;
	public bool AtbikeChangePosition = false;
	public bool AtlevelPosition = false;
	/// <summary>
	/// While true, Update calls DrawPrograssBar each frame. BikeZoomStop sets it when the camera
	/// arrives at the bike view, and DrawPrograssBar clears it once all three bars reach their
	/// targets.
	/// </summary>
	public bool DrawPrograssBarStart = false;
	public GameObject back;
	public GameObject changebike;
	public Text play;
	public Text points;
	public GameObject b1;
	public GameObject b2;
	public GameObject b3;
	public GameObject b4;
	public GameObject b5;
	public Material bike5mat;
	public GameObject Bikeupdate;
	public GameObject Bikechange;
	public GameObject WorldSelect;
	public GameObject LevelSelect;
	public GameObject helpbutton;
	/// <summary>
	/// Percentage 0, the start of every path, which zoomoutbike slides back to when leaving any
	/// view.
	/// </summary>
	private float redPosition = 0 ;	
	private float bluePosition = 0 ;
	/// <summary>
	/// End of the settings path, used as zoomset's target.
	/// </summary>
	private float greenPosition = 1 ;
	/// <summary>
	/// Point a quarter of the way along the bike path where the upgrade view is shown. bkcPosition
	/// is the path's end, used for the bike-change view.
	/// </summary>
	private float bkPosition = 0.25f ;
	private float bkcPosition = 1 ;
	
	public Font font ;
	private GUIStyle style = new GUIStyle();

	public Image pro ;
	public Image pro1;
	public Image pro2;
	public Image upro;
	public Image upro1;
	public Image upro2;
	public GameObject Tutorial;
	public RawImage i1;
	public RawImage i2;
	public RawImage i3;
	public RawImage i4;
	private bool su = false;
	/// <summary>
	/// Gates the world1 to world5 clicks in Update. MapZoomStop sets it when the camera reaches the
	/// map, and zoomoutbike clears it.
	/// </summary>
	private bool worldactive = false;
	public GameObject PlayLogo;
	public GameObject Bike2Nameobject;
	public GameObject bikelogo;
	public GameObject playlogo;
	public GameObject helplogo;
	public GameObject Arrow;
	public int x = 1;
	public AudioClip GarageMusic;
	public GameObject BikeArrow;
	public GameObject PlayArrow;
	public bool speedCompleted = false;
	public bool groundFactCompleted = false;
	public bool jumpCompleted = false;

	


	// Use this for initialization
	public void Awake () {
		// PlayerPrefs.GetFloat returns 0 for a missing key, so this is true only before Start has
		// stored Initial = 1. Awake runs before Start, so on a first run both see 0, and music and
		// sound are switched on here before the defaults are seeded.
		if(PlayerPrefs.GetFloat("Initial")==0){
			PlayerPrefs.SetInt("GameMusic", 1);
			PlayerPrefs.SetInt("GameSound", 1);
		}
		// A GameMusic value of 0 keeps the garage source stopped. Any other value starts it, and
		// GarageMusic is assigned as the clip in both cases.
		if (PlayerPrefs.GetInt("GameMusic", 0) == 0){
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().clip = GarageMusic;
		}
		
		else{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().clip = GarageMusic;
		}
	}
	public void  Start ()
	{
		// Places the camera and its look target at percentage 0 of the bike path, which is the
		// shared start of the overview.
		iTween.PutOnPath(gameObject, movePath, 0);			//place the camera at the starting position on the movement path, with regards to percentage.
		iTween.PutOnPath(lookTarget, lookPath, 0);			//place the empty game object at the starting position on the movements path, with regards to percentage.
		
		transform.LookAt(iTween.PointOnPath(lookPath, 0));	//make the camera look at the current position of the empty game object.
		// Every bar is made a horizontal filled image starting empty. The pro bars are grown frame
		// by frame by DrawPrograssBar, and the upro bars are set directly by the part selectors
		// engine, sus and tire.
		pro.type = Image.Type.Filled;
		pro.fillMethod = Image.FillMethod.Horizontal;
		pro.fillAmount = 0;
		upro.type = Image.Type.Filled;
		upro.fillMethod = Image.FillMethod.Horizontal;
		upro.fillAmount = 0;
		upro1.type = Image.Type.Filled;
		upro1.fillMethod = Image.FillMethod.Horizontal;
		upro1.fillAmount = 0;
		upro2.type = Image.Type.Filled;
		upro2.fillMethod = Image.FillMethod.Horizontal;
		upro2.fillAmount = 0;
		pro1.type = Image.Type.Filled;
		pro1.fillMethod = Image.FillMethod.Horizontal;
		pro1.fillAmount = 0;
		pro2.type = Image.Type.Filled;
		pro2.fillMethod = Image.FillMethod.Horizontal;
		pro2.fillAmount = 0;
		// First-run seeding: tutorial flags, 3850 starting points, zero upgrade and lock counters
		// for bikes 1 to 5, and base stats per bike. These stats are the values the bars divide by
		// 100.
		if(PlayerPrefs.GetFloat("Initial")==0){
			PlayerPrefs.SetInt("InitTutorial",0);
			PlayerPrefs.SetInt("W1L1Tute",0);
			PlayerPrefs.SetFloat("Initial",1);
			PlayerPrefs.SetFloat("PlayerPoints" , 3850);
			PlayerPrefs.SetInt("bike1engine",0);
			PlayerPrefs.SetInt("bike1lean",0);
			PlayerPrefs.SetInt("bike1air",0);
			PlayerPrefs.SetInt("bike2engine",0);
			PlayerPrefs.SetInt("bike2lean",0);
			PlayerPrefs.SetInt("bike2air",0);
			PlayerPrefs.SetInt("bike3engine",0);
			PlayerPrefs.SetInt("bike3lean",0);
			PlayerPrefs.SetInt("bike3air",0);
			PlayerPrefs.SetInt("bike4engine",0);
			PlayerPrefs.SetInt("bike4lean",0);
			PlayerPrefs.SetInt("bike4air",0);
			PlayerPrefs.SetInt("bike5engine",0);
			PlayerPrefs.SetInt("bike5lean",0);
			PlayerPrefs.SetInt("bike5air",0);
			PlayerPrefs.SetInt("bike2lock",0);
			PlayerPrefs.SetInt("bike3lock",0);
			PlayerPrefs.SetInt("bike4lock",0);
			PlayerPrefs.SetInt("bike5lock",0);
			PlayerPrefs.SetFloat("b1speed", 57);
			PlayerPrefs.SetFloat("b1jump",125);
			PlayerPrefs.SetFloat("b1Wheele",10);
			PlayerPrefs.SetFloat("b1groundFact",12);
			PlayerPrefs.SetFloat("b1Air",20);

			PlayerPrefs.SetFloat("b2speed",59);
			PlayerPrefs.SetFloat("b2jump",160);
			PlayerPrefs.SetFloat("b2Wheele",10);
			PlayerPrefs.SetFloat("b2groundFact",14);
			PlayerPrefs.SetFloat("b2Air",25);

			PlayerPrefs.SetFloat("b3speed",59);
			PlayerPrefs.SetFloat("b3jump",150);
			PlayerPrefs.SetFloat("b3Wheele",10);
			PlayerPrefs.SetFloat("b3groundFact",17);
			PlayerPrefs.SetFloat("b3Air",25);

			PlayerPrefs.SetFloat("b4speed",62);
			PlayerPrefs.SetFloat("b4jump",180);
			PlayerPrefs.SetFloat("b4Wheele",10);
			PlayerPrefs.SetFloat("b4groundFact",19);
			PlayerPrefs.SetFloat("b4Air",30);


			PlayerPrefs.SetFloat("b5speed",67);
			PlayerPrefs.SetFloat("b5jump",200);
			PlayerPrefs.SetFloat("b5Wheele",2);
			PlayerPrefs.SetFloat("b5groundFact",22);
			PlayerPrefs.SetFloat("b5Air",35);
			PlayerPrefs.SetInt("InitPlay",0);
			// On a first run the camera heads straight for the settings view. The tutorial state
			// set just above makes zoomset lock the help and play colliders and show BikeArrow.
			zoomset();
		}

		// Runs after seeding so a first run also gets PlayerBike set to 1 and the first bike
		// shown.
		SetBike();
		// When ApplicationModel.back is 1, the menu opens straight into the bike upgrade view
		// instead of the overview. The flag is reset to 0 so it takes effect only once.
		if(ApplicationModel.back==1)  {
			bike = true;
			SlideTo(bkPosition);
			play.enabled = false;
			back.active = true;
			changebike.active = true;
			ApplicationModel.back=0;
			Bikeupdate.SetActive(true);
	    }
		points.text = PlayerPrefs.GetFloat("PlayerPoints").ToString();
	}
	
	
	/// <summary>
	/// A stored value of 0, which is also what an unset key returns, is replaced by 1 so bike 1 is
	/// the default. Only the matching b1 to b5 object is activated; none is deactivated here, and
	/// values outside 1 to 5 activate nothing.
	/// </summary>
	public void SetBike(){
		if(PlayerPrefs.GetInt("PlayerBike")==0)
			PlayerPrefs.SetInt("PlayerBike",1);
		if(PlayerPrefs.GetInt("PlayerBike")==1){
			
			b1.SetActive(true);
		}
		if(PlayerPrefs.GetInt("PlayerBike")==2){
		
			b2.SetActive(true);
		}
		if(PlayerPrefs.GetInt("PlayerBike")==3){
		
			b3.SetActive(true);
		}
		if(PlayerPrefs.GetInt("PlayerBike")==4){
		
			b4.SetActive(true);
		}
		if(PlayerPrefs.GetInt("PlayerBike")==5){
		
			b5.SetActive(true);
		}
	}
	/// <summary>
	/// Grows the three upgrade-view bars toward the chosen bike's stats at 0.5 fill per second: pro
	/// shows speed, pro1 shows groundFact and pro2 shows Air. Each bar snaps to stat/100 once it
	/// reaches it and sets its completed flag. For example, bike 1 speed 57 gives a target of 0.57,
	/// reached from empty in about 1.14 s. The completed flags are reset only in zoomoutbike, so
	/// the next visit animates from 0 again.
	/// </summary>
	public void DrawPrograssBar(){
		if(Bikeupdate.activeSelf && PlayerPrefs.GetInt("PlayerBike")==1){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b1speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b1speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b1groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b1groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b1Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b1Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
		
			// All three bars must be done before the per-frame calls stop. A bar with a low target
			// finishes first and is simply held at its target.
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
		if(Bikeupdate.activeSelf && PlayerPrefs.GetInt("PlayerBike")==2){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b2speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b2speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b2groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b2groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b2Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b2Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
			
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
		if(Bikeupdate.activeSelf && PlayerPrefs.GetInt("PlayerBike")==3){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b3speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b3speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b3groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b3groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b3Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b3Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
			
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
		if(Bikeupdate.activeSelf && PlayerPrefs.GetInt("PlayerBike")==4){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b4speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b4speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b4groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b4groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b4Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b4Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
			
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
		if(Bikeupdate.activeSelf && PlayerPrefs.GetInt("PlayerBike")==5){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b5speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b5speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b5groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b5groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b5Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b5Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
			
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
	}
	/// <summary>
	/// Same bar animation as DrawPrograssBar, gated on the Bikechange panel being active instead of
	/// Bikeupdate.
	/// </summary>
	public void DrawPrograssBarBikeChange(){
		if(Bikechange.activeSelf && PlayerPrefs.GetInt("PlayerBike")==1){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b1speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b1speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b1groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b1groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b1Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b1Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
			
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
		if(Bikechange.activeSelf && PlayerPrefs.GetInt("PlayerBike")==2){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b2speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b2speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b2groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b2groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b2Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b2Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
			
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
		if(Bikechange.activeSelf && PlayerPrefs.GetInt("PlayerBike")==3){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b3speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b3speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b3groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b3groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b3Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b3Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
			
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
		if(Bikechange.activeSelf && PlayerPrefs.GetInt("PlayerBike")==4){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b4speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b4speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b4groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b4groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b4Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b4Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
			
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
		if(Bikechange.activeSelf && PlayerPrefs.GetInt("PlayerBike")==5){
			if(pro.fillAmount>=PlayerPrefs.GetFloat("b5speed")/100){
				pro.fillAmount =  PlayerPrefs.GetFloat("b5speed")/100;
				speedCompleted = true;
			}
			else
				pro.fillAmount = pro.fillAmount+0.5f*Time.deltaTime;
			if(pro1.fillAmount>=PlayerPrefs.GetFloat("b5groundFact")/100){
				pro1.fillAmount = PlayerPrefs.GetFloat("b5groundFact")/100;
				groundFactCompleted = true;
			}
			else
				pro1.fillAmount = pro1.fillAmount+0.5f*Time.deltaTime;
			if(pro2.fillAmount>=PlayerPrefs.GetFloat("b5Air")/100){
				pro2.fillAmount =  PlayerPrefs.GetFloat("b5Air")/100;
				jumpCompleted = true;
			}
			else
				pro2.fillAmount = pro2.fillAmount+0.5f*Time.deltaTime;
			
			if (speedCompleted == true && (groundFactCompleted == true) && jumpCompleted == true)
				DrawPrograssBarStart = false;
		}
	}

	// Update is called once per frame
	public void Update () {
 
			// A click casts a ray from Camera.main through the cursor. The hit collider's tag
			// picks the garage, play or settings view, and its name picks a world while the map is
			// active.
			if(Input.GetMouseButtonDown(0))
		        {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		        RaycastHit hit;
		        if(Physics.Raycast(ray, out hit))
		        {
		            if(hit.collider.tag == "bike"){
						zoombike();
						GetComponent<AudioSource>().Stop();
						GetComponent<AudioSource>().clip = GarageMusic;
					}
					if(hit.collider.tag == "play"){
						zoomMap();
						GetComponent<AudioSource>().Stop();
						GetComponent<AudioSource>().clip = GarageMusic;
					   // Tutorial step: the first play click after InitPlay is seeded hides
					   // PlayArrow, shows Arrow and re-enables the bike, help and play colliders.
					   // Earlier tutorial steps had disabled some of these.
					   if(PlayerPrefs.HasKey("InitPlay")){
							if(PlayerPrefs.GetInt("InitPlay") == 0){
								PlayArrow.SetActive(false);
								Arrow.SetActive(true);
								PlayerPrefs.SetInt("InitPlay", 1);
								var dd = bikelogo.GetComponent("BoxCollider") as BoxCollider;dd.enabled=true;
								var newscript = helplogo.GetComponent("BoxCollider") as BoxCollider;newscript.enabled=true;
								var newscript1 = playlogo.GetComponent("BoxCollider") as BoxCollider;newscript1.enabled=true;
							}
					   }
					}
					if(hit.collider.tag == "settings"){
						zoomset();
						GetComponent<AudioSource>().Stop();
						GetComponent<AudioSource>().clip = GarageMusic;
					}
					
					// World clicks count only after MapZoomStop has set worldactive. Each one
					// stores a level identifier in ApplicationModel.Seen, hides back, and moves on
					// to the level view with zoomLevels.
					if(worldactive == true ){
					if(hit.collider.name == "world1"){
					   ApplicationModel.Seen = "rftpu";
					   back.active = false;
					   zoomLevels();
					  
					   
				   }
					if(hit.collider.name == "world2"){
					   ApplicationModel.Seen = "level7";
					   back.active = false;
					 
					   zoomLevels();
					   
					   
				   	}
					if(hit.collider.name == "world3"){
					   ApplicationModel.Seen = "level5";
					   back.active = false;
					   zoomLevels();
					  
					   
				   }
					if(hit.collider.name == "world4"){
					   ApplicationModel.Seen = "level6";
					   back.active = false;
					   zoomLevels();
					   
				   }
					if(hit.collider.name == "world5"){
					   ApplicationModel.Seen = "ColorLevel";
					   back.active = false;
					   
					   zoomLevels();
					  
				   }
					
				 
				   }
					
		        }
		    }
		// Runs in Update rather than OnGUI because the fill step is scaled by Time.deltaTime once
		// per frame.
		if(DrawPrograssBarStart)
		DrawPrograssBar();
	}
	
	/// <summary>
	/// OnGUI can run several times per frame. Each run re-places the camera and the look target
	/// from the current percentage and turns the camera to face the look path. If more than one
	/// flag is up, the settings block runs last and wins, which is why the zoom methods lower the
	/// other two flags.
	/// </summary>
	public void OnGUI ()
	{		
		//focus the camera at the current point on the movement path at all times.		
		if(bike == true) {
			iTween.PutOnPath(gameObject, movePath, percentage);		
			iTween.PutOnPath(lookTarget, lookPath, percentage);
			transform.LookAt(iTween.PointOnPath(lookPath, percentage));
		}
		if(map == true) {
			iTween.PutOnPath(gameObject, movePath1, percentage1);		
			iTween.PutOnPath(lookTarget1, lookPath1 , percentage1);
			transform.LookAt(iTween.PointOnPath(lookPath1, percentage1));
		}
		if(setings == true) {
			iTween.PutOnPath(gameObject, movePath2, percentage2);		
			iTween.PutOnPath(lookTarget2, lookPath2, percentage2);
			transform.LookAt(iTween.PointOnPath(lookPath2, percentage2));
		}
		
	}
	
   /// <summary>
   /// Editor-only drawing of all three move paths in magenta and look paths in cyan, plus a black
   /// line from the camera to each look target. It needs every path array and look target assigned.
   /// </summary>
   public void OnDrawGizmos ()
	{
		iTween.DrawPath(movePath, Color.magenta);						//draw a path mapping the movement path for the camera to follow.
		iTween.DrawPath(lookPath, Color.cyan);							//draw a path mapping the lookTarget path for the camera to follow.
		Gizmos.color = Color.black ;							//set the default colour of the gizmos being drawn to black.
		Gizmos.DrawLine(transform.position, lookTarget.position);		//draw a line in black from the camera's position to lookTarget's position.
		iTween.DrawPath(movePath1, Color.magenta);						//draw a path mapping the movement path for the camera to follow.
		iTween.DrawPath(lookPath1, Color.cyan);							//draw a path mapping the lookTarget path for the camera to follow.
		Gizmos.color = Color.black ;							//set the default colour of the gizmos being drawn to black.
		Gizmos.DrawLine(transform.position, lookTarget1.position);		//draw a line in black from the camera's position to lookTarget's position.
		iTween.DrawPath(movePath2, Color.magenta);						//draw a path mapping the movement path for the camera to follow.
		iTween.DrawPath(lookPath2, Color.cyan);							//draw a path mapping the lookTarget path for the camera to follow.
		Gizmos.color = Color.black ;							//set the default colour of the gizmos being drawn to black.
		Gizmos.DrawLine(transform.position, lookTarget2.position);		//draw a line in black from the camera's position to lookTarget's position.
	}
	
	/// <summary>
	/// Tweens percentage from its current value to position over 0.5 s. iTween calls
	/// SlidePercentage and then BikeZoomStop by method name, so renaming those methods breaks the
	/// link silently. iTween.Stop first cancels any running tween on the camera, and that tween's
	/// oncomplete then never fires.
	/// </summary>
	public void SlideTo (float position)
	{ 
		iTween.Stop(gameObject);			//stop all current iTweens for the camera.
		iTween.ValueTo( gameObject, iTween.Hash( "from", percentage, "to", position, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad, "onupdate", "SlidePercentage", "oncomplete", "BikeZoomStop" ));
											//do an iTween that changes the value a variable over time, calling a method as it does this, first param = game object iTwean is attached to, second param = method description.
	}
	/// <summary>
	/// Same bike-path tween as SlideTo, but over 1.5 s and ending in changeview instead of
	/// BikeZoomStop.
	/// </summary>
	public void SlideToc (float position)
	{ 
		iTween.Stop(gameObject);			//stop all current iTweens for the camera.
		iTween.ValueTo( gameObject, iTween.Hash( "from", percentage, "to", position, "time", 1.5f, "easetype", iTween.EaseType.easeInQuad, "onupdate", "SlidePercentage", "oncomplete", "changeview" ));
											//do an iTween that changes the value a variable over time, calling a method as it does this, first param = game object iTwean is attached to, second param = method description.
	}
	
	/// <summary>
	/// Map-path tween on percentage1 with easeOutQuad over 1.5 s. MapZoomStop runs on completion.
	/// </summary>
	public void SlideTo1 (float position)
	{
		iTween.Stop(gameObject);			//stop all current iTweens for the camera.
		iTween.ValueTo( gameObject, iTween.Hash( "from", percentage1, "to", position, "time", 1.5f, "easetype", iTween.EaseType.easeOutQuad, "onupdate", "SlidePercentage1" , "oncomplete", "MapZoomStop"));
											//do an iTween that changes the value a variable over time, calling a method as it does this, first param = game object iTwean is attached to, second param = method description.
	}
	/// <summary>
	/// Settings-path tween on percentage2, finishing in SettingZoomStop.
	/// </summary>
	public void SlideTo2 (float position)
	{
		iTween.Stop(gameObject);			//stop all current iTweens for the camera.
		iTween.ValueTo( gameObject, iTween.Hash( "from", percentage2, "to", position, "time", 1.5f, "easetype", iTween.EaseType.easeOutQuad, "onupdate", "SlidePercentage2" , "oncomplete", "SettingZoomStop"));
											//do an iTween that changes the value a variable over time, calling a method as it does this, first param = game object iTwean is attached to, second param = method description.
	}
	public void SlidePercentage (float p)
	{
		percentage = p;					//set the value to the percentage variable, this method is called by the iTween above.
	}
	public void SlidePercentage1 (float p)
	{
		percentage1 = p;					//set the value to the percentage variable, this method is called by the iTween above.
	}
	public void SlidePercentage2 (float p)
	{
		percentage2 = p;					//set the value to the percentage variable, this method is called by the iTween above.
	}
	
	
	/// <summary>
	/// Opens the upgrade view: only the bike flag stays up, the camera slides to 0.25, the overview
	/// logos are hidden, and back, changebike and Bikeupdate are shown. BikeZoomStop then starts
	/// the bar animation.
	/// </summary>
	public void zoombike (){
		map = false;
		setings = false;
		bike = true;
		SlideTo(bkPosition);
		bikelogo.active = false;
		playlogo.active = false;
		helplogo.active = false;
		back.active = true;
		changebike.active = true;
		
		
		Bikeupdate.SetActive(true);
		
	}
	/// <summary>
	/// Runs when SlideToc reaches the end of the bike path. It shows the bike-change panel and pops
	/// Bike2Nameobject from scale 0 to 1 over 0.5 s after a 0.1 s delay. Because the arrival also
	/// sets AtbikePosition, the back button then returns along the bike path.
	/// </summary>
	public void changeview (){

			Bikechange.SetActive(true);

			Bike2Nameobject.transform.localScale = new Vector3(0,0,0);
			iTween.ScaleTo(Bike2Nameobject,iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0.1f,"easetype","easeOutBack"));
			bike = false;
			if(AtbikeChangePosition == true)
				AtbikeChangePosition = false;
				else {
				AtbikeChangePosition = true;
				AtbikePosition = true;
				AtmapPosition = false;
				AtsetingsPosition = false;
					
					
				}
	}
	/// <summary>
	/// Toggle on AtbikePosition. Trace: zoombike finds it false, sets it true and starts the bars.
	/// The later zoomoutbike slide back to 0 finds it true and clears it.
	/// </summary>
	public void BikeZoomStop(){
		bike = false;
		if(AtbikePosition == true)
			AtbikePosition = false;
		else {
			DrawPrograssBarStart = true;
			AtbikePosition = true;
			AtmapPosition = false;
			AtsetingsPosition = false;
	
			
		}
		
	}
	/// <summary>
	/// Trace for zoomMap: AtmapPosition is already true, so worldactive is set and AtmapPosition is
	/// cleared. Then, with no level view pending, the else branch sets AtmapPosition true again.
	/// After zoomLevels, AtlevelPosition is true, so LevelSelect and back are shown and
	/// AtmapPosition stays false.
	/// </summary>
	public void MapZoomStop(){
		map = false;
		if(AtmapPosition == true){
			worldactive = true;
			AtmapPosition = false;
		}
		if(AtlevelPosition == true){
		LevelSelect.SetActive(true);
			back.active = true;
				}else {
			AtmapPosition = true;
			AtbikePosition = false;
			AtsetingsPosition = false;
			
		}
		
	}	
	/// <summary>
	/// Toggle: arriving at the settings view shows the tutorial and hides the help button, and the
	/// return slide from zoomoutbike does the reverse.
	/// </summary>
	public void SettingZoomStop(){
		setings = false;
		if(AtsetingsPosition == true){
			AtsetingsPosition = false;
			Tutorial.SetActive(false);
			helpbutton.SetActive(true);
		}
		else {
			AtsetingsPosition = true;
			AtmapPosition = false;
			AtbikePosition = false;
			Tutorial.SetActive(true);
			helpbutton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Continues along the bike path from wherever it is, normally 0.25 after zoombike, to its end
	/// over 1.5 s. It hides the upgrade panel, and changeview shows the change panel on arrival.
	/// </summary>
	public void zoombikechange(){
		map = false;
		setings = false;
		bike = true;
		SlideToc(bkcPosition);
		Bikeupdate.SetActive(false);
		back.active = true;
		changebike.active = true;
	}
	/// <summary>
	/// Sets AtmapPosition before sliding to the middle of the map path, so MapZoomStop treats this
	/// as arriving at the world view.
	/// </summary>
	public void zoomMap(){	
		bike = false;
		setings = false;
		map = true;
		AtmapPosition = true;
		SlideTo1(0.5f);
		back.active = true;
	}
	/// <summary>
	/// Continues the map path from 0.5 to its end and marks the level view, so MapZoomStop shows
	/// LevelSelect there.
	/// </summary>
	public void zoomLevels(){
		map = true;
		SlideTo1(1f);
		AtlevelPosition = true;
		WorldSelect.SetActive(false);
	}
	/// <summary>
	/// Besides sliding to the end of the settings path, during the first-run tutorial, while
	/// InitTutorial is 0, it disables the help and play colliders and shows BikeArrow. That leaves
	/// the bike as the next thing to click.
	/// </summary>
	public void zoomset(){
		bike = false;
		map = false;
		setings = true;
		SlideTo2(greenPosition);
		back.active = false;
		if(PlayerPrefs.HasKey("InitTutorial")){
			if(PlayerPrefs.GetInt("InitTutorial")== 0){
				var newscript = helplogo.GetComponent("BoxCollider") as BoxCollider;newscript.enabled=false;
				var newscript1 = playlogo.GetComponent("BoxCollider") as BoxCollider;newscript1.enabled=false;
				BikeArrow.SetActive(true);
			}
		}
	}
	
	
	/// <summary>
	/// Back button. The first true flag in the order bike, map, settings, level decides which path
	/// to reverse. The level case also raises map, so the map block below handles it, with level
	/// telling it to go back only to 0.5.
	/// </summary>
	public void zoomoutbike(){
		if(AtbikePosition == true)
			bike = true;
		else if(AtmapPosition == true)
			map = true;
		else if(AtsetingsPosition == true)
			setings = true;
		else if(AtlevelPosition == true)
		{level = true; map = true;}
     
		
		if(bike == true){
			
		    SlideTo(redPosition);
		    back.active = false;
			bikelogo.active = true;
			playlogo.active = true;
			helplogo.active = true;
			worldactive = false;
			changebike.active = false;
			Bikeupdate.SetActive(false);
			Bikechange.SetActive(false);
			// Empties the bars and clears the completed flags so the next visit to the upgrade
			// view animates from zero.
			pro.fillAmount = 0;
			pro1.fillAmount = 0;
			pro2.fillAmount = 0;
			speedCompleted = false;
			groundFactCompleted = false;
			jumpCompleted = false;
			// Tutorial step after the first garage visit: InitTutorial becomes 1, PlayArrow
			// appears, the bike collider is disabled and the play collider enabled, and the back
			// button's hint child is hidden.
			if(PlayerPrefs.HasKey("InitTutorial")){
				if(PlayerPrefs.GetInt("InitTutorial", 0)== 0)
				{
					PlayerPrefs.SetInt("InitTutorial",1);
					PlayArrow.SetActive(true);
					var dd = bikelogo.GetComponent("BoxCollider") as BoxCollider;dd.enabled=false;
					var newscript1 = playlogo.GetComponent("BoxCollider") as BoxCollider;newscript1.enabled=true;
					back.transform.FindChild("Click here msg").gameObject.active = false;
				}
			}
		}
		
		if(map == true){
			
		    // Leaving the level view goes back to the world view at 0.5 and restores
		    // AtmapPosition, so MapZoomStop sets worldactive again on arrival.
		    if(level == true){
				
				SlideTo1(0.5f);
				AtlevelPosition = false;
				LevelSelect.SetActive(false);
				AtmapPosition = true;
				level = false;
			}else{
			SlideTo1(redPosition);

			back.active = false;
			worldactive = false;
			changebike.active = false;
			Bikeupdate.SetActive(false);
			Bikechange.SetActive(false);
			WorldSelect.SetActive(false);
			AtmapPosition = false;
				
			}
		}
		   // Sliding back to 0 makes SettingZoomStop take its leaving branch, hiding the tutorial
		   // and showing the help button.
		   if(setings == true){
		    SlideTo2(redPosition);
			worldactive = false;
			back.active = false;
			Tutorial.SetActive(false);
			changebike.active = false;
			Bikeupdate.SetActive(false);
			Bikechange.SetActive(false);
	  }
	}
	/// <summary>
	/// Only bike 5 gets the bike5mat material, applied to the scene object named bodyb5.
	/// </summary>
	public void ChangePaint(){
		if(PlayerPrefs.GetInt("PlayerBike") == 5){
			GameObject test2 = GameObject.Find ("bodyb5");
			test2.renderer.material = bike5mat;
			
		}
	}
	/// <summary>
	/// Part selectors: the chosen icon turns cyan and the rest white, and upgradebike later reads
	/// that colour as the selection. The upro bars preview the stat after an upgrade. For example,
	/// bike 1 speed 57 becomes 57/100 + 0.05 = 0.62, matching the +5 that upgradebike adds. Image
	/// clamps fill to 0..1, so a jump of 125 or more shows a full bar.
	/// </summary>
	public void engine(){
		i1.color = Color.cyan;
		i2.color = Color.white;
		i3.color = Color.white;
		i4.color = Color.white;
		upro.fillAmount = PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "speed")/100 + 0.05f;
		upro1.fillAmount = 0;
		upro2.fillAmount = 0;
		print(PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "speed")/100 + 0.05f);

	}	
	/// <summary>
	/// Suspension preview: jump +0.02 on upro2 and groundFact +0.06 on upro1, mirroring
	/// upgradebike's +2 and +6.
	/// </summary>
	public void sus(){
		i2.color = Color.cyan;
		i1.color = Color.white;
		i3.color = Color.white;
		i4.color = Color.white;
		upro.fillAmount = 0;
		upro2.fillAmount = PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "jump")/100 + 0.02f;
		upro1.fillAmount = PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "groundFact")/100 + 0.06f;
	}	
	/// <summary>
	/// Tire preview: speed, jump and groundFact plus 0.03, 0.04 and 0.03, mirroring upgradebike's
	/// +3, +4 and +3.
	/// </summary>
	public void tire(){
		i3.color = Color.cyan;
		i2.color = Color.white;
		i1.color = Color.white;
		i4.color = Color.white;
		upro.fillAmount = PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "speed")/100 + 0.03f;
		upro2.fillAmount = PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "jump")/100 + 0.04f;
		upro1.fillAmount = PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "groundFact")/100 + 0.03f;
	}	
	/// <summary>
	/// Body selection previews nothing, and upgradebike has no branch for i4.
	/// </summary>
	public void body(){
		i4.color = Color.cyan;
		i2.color = Color.white;
		i3.color = Color.white;
		i1.color = Color.white;
		upro.fillAmount = 0;
		upro2.fillAmount = 0;
		upro1.fillAmount = 0;
	}	
	/// <summary>
	/// Buys the upgrade for whichever icon is cyan, writing the new stats to that bike's
	/// PlayerPrefs keys. Points must strictly exceed the cost, so exactly 10 is not enough for
	/// engine or suspension. For example, 3850 becomes 3840 after an engine upgrade. The icon is
	/// then reset to white, so another purchase needs the part to be selected again.
	/// </summary>
	public void upgradebike(){
		if(i1.color == Color.cyan){
			if(PlayerPrefs.GetFloat("PlayerPoints") > 10){
					PlayerPrefs.SetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "speed" , PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "speed") + 5);
					i1.color = Color.white;
				PlayerPrefs.SetFloat("PlayerPoints" , PlayerPrefs.GetFloat("PlayerPoints") - 10);
				points.text = PlayerPrefs.GetFloat("PlayerPoints").ToString();
			}
		}	
		if(i2.color == Color.cyan){
			if(PlayerPrefs.GetFloat("PlayerPoints") > 10){
					PlayerPrefs.SetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "jump" , PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "jump") + 2);
					PlayerPrefs.SetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "groundFact" , PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "groundFact") + 6);
					PlayerPrefs.SetFloat("PlayerPoints" , PlayerPrefs.GetFloat("PlayerPoints") - 10);
				points.text = PlayerPrefs.GetFloat("PlayerPoints").ToString();
				i2.color = Color.white;
			}
				
		}	
		// Tires cost 12 and raise three stats at once. The point check is again strictly greater
		// than the cost.
		if(i3.color == Color.cyan){
			if(PlayerPrefs.GetFloat("PlayerPoints") > 12){
					PlayerPrefs.SetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "jump" , PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "jump") + 4);
					PlayerPrefs.SetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "groundFact" , PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "groundFact") + 3);
					PlayerPrefs.SetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "speed" , PlayerPrefs.GetFloat("b" + PlayerPrefs.GetInt("PlayerBike").ToString() + "speed") + 3);
					PlayerPrefs.SetFloat("PlayerPoints" , PlayerPrefs.GetFloat("PlayerPoints") - 12);
				points.text = PlayerPrefs.GetFloat("PlayerPoints").ToString();
				i3.color = Color.white;
			}
				
		}	
	}

	}
