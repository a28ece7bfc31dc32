/*
 * Drives a five-bike showroom in which index x picks which of bk1..bk5 is shown. nextbike and
 * backbike run lift-animation coroutines that hide the arrows, swap the bike through nexttbike or
 * backkbike, and restart the stat bars. Update fills three Images toward per-bike stats read from
 * PlayerPrefs until all three reach their targets. SelectBike stores the shown bike as PlayerBike,
 * or opens a buy or no-credits box for a locked bike. BuyBike unlocks the bike, deducts its price
 * from PlayerPoints and animates the balance down. Bike textures come from Resources folders
 * chosen by each bike's saved material number.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

public class bikeChange : MonoBehaviour {

	/// <summary>
	/// Shows the price inside the no-credits box; BikeAmount does the same inside the buy box.
	/// </summary>
	public Text BikeAmountNoCredits;
	public Text BikeAmount;
	/// <summary>
	/// Balance label that CoinReduction counts down after a purchase.
	/// </summary>
	public Text PlayerPoints;
	/// <summary>
	/// Object whose SkinChanger is refreshed after a bike is selected or bought.
	/// </summary>
	public GameObject rotatingstand;
	public GameObject MsgBoxNoCredits;
	public GameObject MsgBoxBuyBike;
	/// <summary>
	/// bk1..bk5 are the showroom bikes, one active at a time according to x; b1..b5 mark the chosen
	/// PlayerBike and are switched by bikeChangeStand.
	/// </summary>
	public GameObject bk1;
	public GameObject bk2;
	public GameObject bk3;
	public GameObject bk4;
	public GameObject bk5;
	public GameObject b1;
	public GameObject b2;
	public GameObject b3;
	public GameObject b4;
	public GameObject b5;
	public GameObject Lift;
	public RawImage next;
	public RawImage back;
	/// <summary>
	/// Lock icon, shown while the displayed bike's lock key is 0.
	/// </summary>
	public Image lockx;
	public Text BikePrice;
	/// <summary>
	/// Index of the shown bike, 0 to 4; nexttbike and backkbike keep it in that range.
	/// </summary>
	int x;
	float y;
	/// <summary>
	/// Each flag turns true once its bar reaches its target, and all three together end the fill.
	/// </summary>
	bool speedCompleted;
	bool groundFactCompleted;
	bool jumpCompleted;
	/// <summary>
	/// Starts true so the first bike's stats animate on load.
	/// </summary>
	bool DrawPrograssBarStart  = true;
	public float waitTime = 30f;
	int w;
	/// <summary>
	/// Shows TextureSelect or TextureBuy, depending on whether the shown bike is unlocked.
	/// </summary>
	public RawImage SelectAndBuy;
    public Texture TextureSelect;
    public Texture TextureBuy;
    /// <summary>
    /// Name image, swapped to NewTexture1..5 for bikes 0..4.
    /// </summary>
    public RawImage Bike2Name;
    public GameObject Bike2Nameobject;
    public Texture NewTexture1;
    public Texture NewTexture2;
    public Texture NewTexture3;
    public Texture NewTexture4;
    public Texture NewTexture5;
    /// <summary>
    /// Bars for the speed, ground and air stats, in that order.
    /// </summary>
    public Image pro;
    public Image pro1;
    public Image pro2;
	void Start()
	{

		// The first bike is shown at start, so there is nothing to go back to.
		back.enabled = false; 
		// Filled horizontal mode makes fillAmount, from 0 to 1, control the visible width.
		pro.type = Image.Type.Filled;
		pro.fillMethod = Image.FillMethod.Horizontal;
		pro.fillAmount = 0; 
		pro1.type = Image.Type.Filled;
		pro1.fillMethod = Image.FillMethod.Horizontal;
		pro1.fillAmount = 0; 
		pro2.type = Image.Type.Filled;
		pro2.fillMethod = Image.FillMethod.Horizontal;
		pro2.fillAmount = 0; 
		// Applies saved textures to all five showroom bikes once, so hidden bikes already look
		// right when they are shown.
		changeSkinInitial ();

	}

	void Update()
	{		
		// Once all three bars finish, this stops calling the fill until a coroutine re-arms it.
		if(DrawPrograssBarStart)
		{
		 DrawPrograssBarBikeChange();
		}
	}

	public	 void changeSkinInitial()
	{

		// Reading .material gives an instance whose name ends in " (Instance)", which Replace and
		// TrimEnd strip. The texture then loads from Bike1/<saved number>/<material name>; for
		// example, "Seat (Instance)" with bike1mat 2 loads Bike1/2/Seat. A missing key reads as 0,
		// so folder 0 is used by default.
		MeshRenderer[] meshRenders = bk1.GetComponentsInChildren<MeshRenderer>();
		int a = PlayerPrefs.GetInt("bike1mat");
		foreach (MeshRenderer meshRend in meshRenders) {
			meshRend.material.mainTexture = Resources.Load("Bike1/"+a+"/" +meshRend.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
		}


		// The same lookup runs for the other four bikes, each with its own key and folder.
		MeshRenderer[] meshRenders1 = bk2.GetComponentsInChildren<MeshRenderer>();
		int a1 = PlayerPrefs.GetInt("bike2mat");
		foreach (MeshRenderer meshRend1 in meshRenders1) {
			meshRend1.material.mainTexture = Resources.Load("Bike2/"+a1+"/" +meshRend1.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
		}


		MeshRenderer[] meshRenders2 = bk3.GetComponentsInChildren<MeshRenderer>();
		int a2 = PlayerPrefs.GetInt("bike3mat");
		foreach (MeshRenderer meshRend2 in meshRenders2) {
			meshRend2.material.mainTexture = Resources.Load("Bike3/"+a2+"/" +meshRend2.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
		}

		MeshRenderer[] meshRenders3 = bk4.GetComponentsInChildren<MeshRenderer>();
		int a3 = PlayerPrefs.GetInt("bike4mat");
		foreach (MeshRenderer meshRend3 in meshRenders3) {
			meshRend3.material.mainTexture = Resources.Load("Bike4/"+a3+"/" +meshRend3.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
		}

		MeshRenderer[] meshRenders4 = bk5.GetComponentsInChildren<MeshRenderer>();
		int a4 = PlayerPrefs.GetInt("bike5mat");
		foreach (MeshRenderer meshRend4 in meshRenders4) {
			meshRend4.material.mainTexture = Resources.Load("Bike5/"+a4+"/" +meshRend4.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
		}


	}

	/// <summary>
	/// Runs each frame while DrawPrograssBarStart is true; the branch for x reads that bike's
	/// stats, stored as 0 to 100 and divided by 100 into fill targets. Each bar grows by 0.5 per
	/// second, so a speed of 80 (target 0.8) takes 1.6 seconds. When a bar reaches or passes its
	/// target, it is snapped to the exact value and its flag is set.
	/// </summary>
	public void DrawPrograssBarBikeChange()
	{		
		if(x==0)
		{
			if(pro.fillAmount < PlayerPrefs.GetFloat("b1speed")/100)
			{
				
				pro.fillAmount += 0.5f * Time.deltaTime;


			}
			else
			{
				speedCompleted = true;
				pro.fillAmount = PlayerPrefs.GetFloat("b1speed")/100;
			}

			if(pro1.fillAmount < PlayerPrefs.GetFloat("b1groundFact")/100)
			{
				
				pro1.fillAmount += 0.5f * Time.deltaTime;
				
			}
			else
			{
				groundFactCompleted = true;
				pro1.fillAmount = PlayerPrefs.GetFloat("b1groundFact")/100;
			}

			if(pro2.fillAmount < PlayerPrefs.GetFloat("b1Air")/100)
			{
				
				pro2.fillAmount += 0.5f * Time.deltaTime;
				
			}
			else
			{
				jumpCompleted = true;
				pro2.fillAmount = PlayerPrefs.GetFloat("b1Air")/100;
			}
			
			// The fill stops only when all three bars are done; the coroutines reset the flags for
			// the next bike.
			if(speedCompleted && groundFactCompleted && jumpCompleted)
			{
				
				DrawPrograssBarStart = false;
			}
		}
		// The branches for x from 1 to 4 repeat the same steps with keys prefixed b2 to b5.
		if(x==1)
		{
			if(pro.fillAmount < PlayerPrefs.GetFloat("b2speed")/100)
			{
				
				pro.fillAmount += 0.5f * Time.deltaTime;


			}
			else
			{
				speedCompleted = true;
				pro.fillAmount = PlayerPrefs.GetFloat("b2speed")/100;
			}
			
			if(pro1.fillAmount < PlayerPrefs.GetFloat("b2groundFact")/100)
			{
				
				pro1.fillAmount += 0.5f * Time.deltaTime;
				
			}
			else
			{
				groundFactCompleted = true;
				pro1.fillAmount = PlayerPrefs.GetFloat("b2groundFact")/100;
			}
			
			if(pro2.fillAmount < PlayerPrefs.GetFloat("b2Air")/100)
			{
				
				pro2.fillAmount += 0.5f * Time.deltaTime;
				
			}
			else
			{
				jumpCompleted = true;
				pro2.fillAmount = PlayerPrefs.GetFloat("b2Air")/100;
			}
			
			if(speedCompleted && groundFactCompleted && jumpCompleted)
			{
				
				DrawPrograssBarStart = false;
			}
		}
		if (x == 2) {
			if (pro.fillAmount < PlayerPrefs.GetFloat ("b3speed") / 100) {
				
				pro.fillAmount += 0.5f * Time.deltaTime;
			
			} else {
				speedCompleted = true;
				pro.fillAmount = PlayerPrefs.GetFloat ("b3speed")/100;
			}
			
			if(pro1.fillAmount < PlayerPrefs.GetFloat("b3groundFact")/100)
			{
				
				pro1.fillAmount += 0.5f * Time.deltaTime;
				
			}
			else
			{
				groundFactCompleted = true;
				pro1.fillAmount = PlayerPrefs.GetFloat("b3groundFact")/100;
			}
			
			if(pro2.fillAmount < PlayerPrefs.GetFloat("b3Air")/100)
			{
				
					
					pro2.fillAmount += 0.5f * Time.deltaTime;
									
			}
			else
			{
				jumpCompleted = true;
			pro2.fillAmount = PlayerPrefs.GetFloat("b3Air")/100;
			}

				if (speedCompleted && groundFactCompleted && jumpCompleted) {
				
							DrawPrograssBarStart = false;
				}
		}

		if (x == 3) {
			if (pro.fillAmount < PlayerPrefs.GetFloat ("b4speed") / 100) {
				
				pro.fillAmount += 0.5f * Time.deltaTime;


			} else {
				speedCompleted = true;
				pro.fillAmount = PlayerPrefs.GetFloat ("b4speed")/100;
			}
			
			if(pro1.fillAmount < PlayerPrefs.GetFloat("b4groundFact")/100)
			{
				
				pro1.fillAmount += 0.5f * Time.deltaTime;
				
			}
			else
			{
				groundFactCompleted = true;
				pro1.fillAmount = PlayerPrefs.GetFloat("b4groundFact")/100;
			}
			
			if(pro2.fillAmount < PlayerPrefs.GetFloat("b4Air")/100)
			{
				
				pro2.fillAmount += 0.5f * Time.deltaTime;
				
			}
			else
			{
				jumpCompleted = true;
				pro2.fillAmount = PlayerPrefs.GetFloat("b4Air")/100;
			}
			
			if(speedCompleted && groundFactCompleted && jumpCompleted)
			{
				
				DrawPrograssBarStart = false;
			}
		}

		if (x == 4) {
			if (pro.fillAmount < PlayerPrefs.GetFloat ("b5speed") / 100) {
				
				pro.fillAmount += 0.5f * Time.deltaTime;


			} else {
				speedCompleted = true;
				pro.fillAmount = PlayerPrefs.GetFloat ("b5speed")/100;
			}
			
			if(pro1.fillAmount < PlayerPrefs.GetFloat("b5groundFact")/100)
			{
				
				pro1.fillAmount += 0.5f * Time.deltaTime;
				
			}
			else
			{
				groundFactCompleted = true;
				pro1.fillAmount = PlayerPrefs.GetFloat("b5groundFact")/100;
			}
			
			if(pro2.fillAmount < PlayerPrefs.GetFloat("b5Air")/100)
			{
				
				pro2.fillAmount += 0.5f * Time.deltaTime;
				
			}
			else
			{
				jumpCompleted = true;
				pro2.fillAmount = PlayerPrefs.GetFloat("b5Air")/100;
			}
			
			if(speedCompleted && groundFactCompleted && jumpCompleted)
			{
				
				DrawPrograssBarStart = false;
			}
		}
	}
	/// <summary>
	/// Forward transition: shrinks the name, opens the lift, hides both arrows so no second switch
	/// can start, and empties the bars. After two seconds it swaps to the next bike while the bike
	/// is hidden.
	/// </summary>
	IEnumerator MyCoroutine()
	{
        iTween.ScaleTo(Bike2Nameobject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 1.0, "easetype", "easeOutBack"));
		
		
		
		
		// Needs an Animator on this object with LiftOpen and LiftClose states.
		Animator anim = GetComponent<Animator>();	
		anim.Play("LiftOpen");
		next.enabled = false;
		back.enabled = false;

		pro.fillAmount = 0;
		pro1.fillAmount = 0;
		pro2.fillAmount = 0;
		
		yield return new WaitForSeconds(2);
		
		nexttbike();
		

        // Clearing the flags restarts the fill in Update, from the zeroed bars toward the new
        // bike's stats.
        DrawPrograssBarStart = true;
        speedCompleted = false;
        groundFactCompleted = false;
        jumpCompleted = false;
        iTween.ScaleTo(Bike2Nameobject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 1.0, "easetype", "easeOutBack"));
		anim.Play("LiftClose");

		// nexttbike has already advanced x, so at 4 the last bike is shown and only the back arrow
		// returns.
		if (x != 4) {
			yield return new WaitForSeconds (1);
			next.enabled = true;
			back.enabled = true;

		} else {
			yield return new WaitForSeconds (1);
		
			back.enabled = true;
		}

	}
	
	/// <summary>
	/// Backward counterpart of MyCoroutine; it also asks iTween to call setimage on this object
	/// when the name finishes shrinking.
	/// </summary>
	IEnumerator MyCoroutine1()
	{
        iTween.ScaleTo(Bike2Nameobject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 1.0, "easetype", "easeOutBack", "onComplete", "setimage", "onCompleteTarget", this.gameObject));
		
		
		
		
		Animator anim = GetComponent<Animator>();	
		anim.Play("LiftOpen");
		back.enabled = false;
		next.enabled = false;

		pro.fillAmount = 0;
		pro1.fillAmount = 0;
		pro2.fillAmount = 0;
		
		yield return new WaitForSeconds(2);
		
		backkbike();
		

        DrawPrograssBarStart = true;
        speedCompleted = false;
        groundFactCompleted = false;
        jumpCompleted = false;
        iTween.ScaleTo(Bike2Nameobject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 1.0, "easetype", "easeOutBack"));
  	    anim.Play("LiftClose");
		
		// backkbike has already decreased x, so at 0 only the next arrow returns.
		if (x != 0) {
			yield return new WaitForSeconds (1);
			back.enabled = true;	
			next.enabled = true;
			
		} else {
			yield return new WaitForSeconds(1);
			
			next.enabled = true;
		}
		
	}


	/// <summary>
	/// UI entry points; the work happens in the coroutines.
	/// </summary>
	public void nextbike()
	{

		StartCoroutine (MyCoroutine ());
		
					    
	}

	public void backbike()
	{
		StartCoroutine(MyCoroutine1());
		

	}

	/// <summary>
	/// Moves from bike x to x+1 and does nothing at 4. The branch for the current x sets the price
	/// label, lock icon and button for the incoming bike, hides the current bike, shows the next
	/// one and reloads its saved textures. x is incremented only after the branches, so exactly one
	/// branch runs per call.
	/// </summary>
	public void nexttbike()
	{

	
		if (x<4) {

			if(x==0)
			{
				if(PlayerPrefs.GetInt("PlayerBike")==1)
				{
					SelectAndBuy.texture = TextureSelect;
				}
				// The price text keeps the "$ " form, which BuyBike parses back into a number.
				BikePrice.GetComponent<Text>().text = "$ 15000";

				if(PlayerPrefs.GetInt("bike2lock")==0)
				{
					lockx.enabled = true;
					SelectAndBuy.texture = TextureBuy;
				}
				else
				{
					lockx.enabled = false;
					SelectAndBuy.texture = TextureSelect;
				}
				
				Bike2Name.texture = NewTexture2;
				bk1.SetActive(false);
				bk2.SetActive(true);
				
				MeshRenderer[] meshRenders = bk2.GetComponentsInChildren<MeshRenderer>();
				int a = PlayerPrefs.GetInt("bike2mat");
				foreach (MeshRenderer meshRend in meshRenders) {
					meshRend.material.mainTexture = Resources.Load("Bike2/"+a+"/" +meshRend.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
				}
			}

			
			if(x==1)
			{
				BikePrice.GetComponent<Text>().text = "$ 25000";
				if(PlayerPrefs.GetInt("bike3lock")==0)
				{
					lockx.enabled = true;
					SelectAndBuy.texture = TextureBuy;
				}
				else
				{
					lockx.enabled = false;
					SelectAndBuy.texture = TextureSelect;
				}
				
				Bike2Name.texture = NewTexture3;
				bk2.SetActive(false);
				bk3.SetActive(true);

				MeshRenderer[] meshRenders = bk3.GetComponentsInChildren<MeshRenderer>();
				int a = PlayerPrefs.GetInt("bike3mat");
				foreach (MeshRenderer meshRend in meshRenders) {
					meshRend.material.mainTexture = Resources.Load("Bike3/"+a+"/" +meshRend.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
				}
			}

			if(x==2)
			{
				BikePrice.GetComponent<Text>().text = "$ 40000";
				if(PlayerPrefs.GetInt("bike4lock")==0)
				{
					lockx.enabled = true;
					SelectAndBuy.texture = TextureBuy;
				}
				else
				{
					lockx.enabled = false;
					SelectAndBuy.texture = TextureSelect;
				}
				
				Bike2Name.texture = NewTexture4;
				bk3.SetActive(false);
				bk4.SetActive(true);

				MeshRenderer[] meshRenders = bk4.GetComponentsInChildren<MeshRenderer>();
				int a = PlayerPrefs.GetInt("bike4mat");
				foreach (MeshRenderer meshRend in meshRenders) {
					meshRend.material.mainTexture = Resources.Load("Bike4/"+a+"/" +meshRend.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
				}
			}

			if(x==3)
			{
				BikePrice.GetComponent<Text>().text = "$ 50000";
				if(PlayerPrefs.GetInt("bike5lock")==0)
				{
					lockx.enabled = true;
					SelectAndBuy.texture = TextureBuy;
				}
				else
				{
					lockx.enabled = false;
					SelectAndBuy.texture = TextureSelect;
				}
				
				Bike2Name.texture = NewTexture5;
				bk4.SetActive(false);
				bk5.SetActive(true);
				
				MeshRenderer[] meshRenders = bk5.GetComponentsInChildren<MeshRenderer>();
				int a = PlayerPrefs.GetInt("bike5mat");
				foreach (MeshRenderer meshRend in meshRenders) {
					meshRend.material.mainTexture = Resources.Load("Bike5/"+a+"/" +meshRend.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
				}
			}


			


			x++;

		}

	}

	/// <summary>
	/// Moves from x to x-1 and does nothing at 0; bike 0 has no price and no lock, so returning to
	/// it clears both and shows Select.
	/// </summary>
	public void backkbike()
	{
		if (x > 0) {

			if(x==1)
			{
				lockx.enabled = false;
				BikePrice.GetComponent<Text>().text = string.Empty;
				SelectAndBuy.texture = TextureSelect;
				bk2.SetActive(false);
				bk1.SetActive(true);
				Bike2Name.texture = NewTexture1;

			}

			if(x==2)
			{

				if(PlayerPrefs.GetInt("bike2lock")==0)
				{
					lockx.enabled = true;
					SelectAndBuy.texture = TextureBuy;
				}
				else
				{
					lockx.enabled = false;
					SelectAndBuy.texture = TextureSelect;
				}
				BikePrice.GetComponent<Text>().text = "$ 15000";
				bk3.SetActive(false);
				bk2.SetActive(true);
				Bike2Name.texture = NewTexture2;
			}

			if(x==3)
			{
				BikePrice.GetComponent<Text>().text = "$ 25000";
				if(PlayerPrefs.GetInt("bike3lock")==0)
				{
					lockx.enabled = true;
					SelectAndBuy.texture = TextureBuy;
				}
				else
				{
					lockx.enabled = false;
					SelectAndBuy.texture = TextureSelect;
				}
				bk4.SetActive(false);
				bk3.SetActive(true);
				Bike2Name.texture = NewTexture3;
			}

			if(x==4)
			{	
				BikePrice.GetComponent<Text>().text = "$ 40000";
				if(PlayerPrefs.GetInt("bike4lock")==0)
				{
					lockx.enabled = true;
					SelectAndBuy.texture = TextureBuy;
				}
				else
				{
					lockx.enabled = false;
					SelectAndBuy.texture = TextureSelect;
				}
				bk5.SetActive(false);
				bk4.SetActive(true);
				Bike2Name.texture = NewTexture4;

			}
			
			x--;
		}
	}

	/// <summary>
	/// Acts on the shown bike, and bike 0 is always selectable. For another bike with lock key 0,
	/// it opens the buy box when PlayerPoints covers the price and then goes on to store the
	/// selection. When the points fall short, the no-credits box opens and the method returns
	/// before any selection or skin refresh.
	/// </summary>
	public void SelectBike()
	{
		if(x==0)
		{
			// PlayerBike is 1-based: x values 0..4 map to 1..5, which bikeChangeStand reads.
			PlayerPrefs.SetInt("PlayerBike",x+1);
			bikeChangeStand();
		}
		if(x==1)
		{

			if(PlayerPrefs.GetInt("bike2lock")==0)
			{
				if(PlayerPrefs.GetFloat("PlayerPoints")>=15000)
				{
					MsgBoxBuyBike.SetActive(true);
					BikeAmount.text = "$15000";

				}
				else
				{
					MsgBoxNoCredits.SetActive(true);
                    BikeAmountNoCredits.text = "$15000";
					
				
					return;
				}

			}
			
			PlayerPrefs.SetInt("PlayerBike",x+1);
			bikeChangeStand();
		}
		if(x==2)
		{
			if(PlayerPrefs.GetInt("bike3lock")==0)
			{
				if(PlayerPrefs.GetFloat("PlayerPoints")>=25000)
				{
					MsgBoxBuyBike.SetActive(true);
					BikeAmount.text = "$25000";
				}
				else
				{
					MsgBoxNoCredits.SetActive(true);
                    BikeAmountNoCredits.text = "$25000" ;
					return;
				}
				
			}
			
			PlayerPrefs.SetInt("PlayerBike",x+1);
			bikeChangeStand();
		}
		if(x==3)
		{
			if(PlayerPrefs.GetInt("bike4lock")==0)
			{
				if(PlayerPrefs.GetFloat("PlayerPoints")>=40000)
				{
					MsgBoxBuyBike.SetActive(true);
					BikeAmount.text = "$40000";
				}
				else
				{
					MsgBoxNoCredits.SetActive(true);
					BikeAmountNoCredits.text = "$40000" ;
					return;
				}
				
			}
			
			PlayerPrefs.SetInt("PlayerBike",x+1);
			bikeChangeStand();
		}
		if(x==4)
		{
			if(PlayerPrefs.GetInt("bike5lock")==0)
			{
				if(PlayerPrefs.GetFloat("PlayerPoints")>=50000)
				{
					MsgBoxBuyBike.SetActive(true);
					BikeAmount.text = "$50000";
				}
				else
				{
					MsgBoxNoCredits.SetActive(true);
                    BikeAmountNoCredits.text = "$50000"; 
					return;
				}
				
			}
			
			PlayerPrefs.SetInt("PlayerBike",x+1);
            bikeChangeStand();
		}
		// Refreshes the stand's skin after the selection changes.
		rotatingstand.GetComponent<SkinChanger>().changeSkinInitial();
	}

	public void backtoBike()
	{
	}

	/// <summary>
	/// Activates the one of b1..b5 that matches PlayerBike and hides the rest; any other value
	/// leaves them unchanged.
	/// </summary>
	public void bikeChangeStand()
	{		
		if(PlayerPrefs.GetInt("PlayerBike")==1)
		{
			b1.SetActive(true);
			b2.SetActive(false);
			b3.SetActive(false);
			b4.SetActive(false);
			b5.SetActive(false);
		}
		if(PlayerPrefs.GetInt("PlayerBike")==2)
		{
			b2.SetActive(true);
			b1.SetActive(false);
			b3.SetActive(false);
			b4.SetActive(false);
			b5.SetActive(false);
		}	
		
		if(PlayerPrefs.GetInt("PlayerBike")==3)
		{
			b2.SetActive(false);
			b1.SetActive(false);
			b3.SetActive(true);
			b4.SetActive(false);
			b5.SetActive(false);
		}
		if(PlayerPrefs.GetInt("PlayerBike")==4)
		{
			b2.SetActive(false);
			b1.SetActive(false);
			b3.SetActive(false);
			b4.SetActive(true);
			b5.SetActive(false);
		}
		if(PlayerPrefs.GetInt("PlayerBike")==5)
		{
			b2.SetActive(false);
			b1.SetActive(false);
			b3.SetActive(false);
			b4.SetActive(false);
			b5.SetActive(true);
		}
	}

	/// <summary>
	/// Confirms the buy box for bike x: saves its lock key as 1, subtracts the price from
	/// PlayerPoints and animates the label from the old balance to the new one. The balance is not
	/// checked here; SelectBike checks it before opening the box.
	/// </summary>
	public void BuyBike()
	{
		if(x==1)
		{
			PlayerPrefs.SetInt("bike2lock",1);
			PlayerPrefs.SetFloat("PlayerPoints" ,PlayerPrefs.GetFloat("PlayerPoints")-15000);
			lockx.enabled = false;
            // The start value is the new balance plus the price parsed from BikePrice, which is
            // the old balance. For "$ 15000" and a new balance of 5000, the label counts from
            // 20000 down to 5000.
            StartCoroutine(CoinReduction(PlayerPrefs.GetFloat("PlayerPoints"), PlayerPrefs.GetFloat("PlayerPoints") + float.Parse(BikePrice.text.Replace("$", string.Empty).Trim() ) ));
		}

		if(x==2)
		{
			PlayerPrefs.SetInt("bike3lock",1);
			PlayerPrefs.SetFloat("PlayerPoints" ,PlayerPrefs.GetFloat("PlayerPoints")-25000);
			lockx.enabled = false;
            StartCoroutine(CoinReduction(PlayerPrefs.GetFloat("PlayerPoints"), PlayerPrefs.GetFloat("PlayerPoints") + float.Parse(BikePrice.text.Replace("$", string.Empty).Trim())));
        }

		if(x==3)
		{
			PlayerPrefs.SetInt("bike4lock",1);
			PlayerPrefs.SetFloat("PlayerPoints" ,PlayerPrefs.GetFloat("PlayerPoints")-40000);
			lockx.enabled = false;
            StartCoroutine(CoinReduction(PlayerPrefs.GetFloat("PlayerPoints"), PlayerPrefs.GetFloat("PlayerPoints") + float.Parse(BikePrice.text.Replace("$", string.Empty).Trim())));
        }

		if(x==4)
		{
			PlayerPrefs.SetInt("bike5lock",1);
			PlayerPrefs.SetFloat("PlayerPoints" ,PlayerPrefs.GetFloat("PlayerPoints")-50000);
			lockx.enabled = false;
            StartCoroutine(CoinReduction(PlayerPrefs.GetFloat("PlayerPoints"), PlayerPrefs.GetFloat("PlayerPoints") + float.Parse(BikePrice.text.Replace("$", string.Empty).Trim())));
        }

		// Closes the box and switches the button to Select, since the bike is now owned.
		MsgBoxBuyBike.SetActive(false);
		SelectAndBuy.texture = TextureSelect;
		rotatingstand.GetComponent<SkinChanger>().changeSkinInitial();
	}

	/// <summary>
	/// Steps the displayed value down by 299 about once per frame, since the tiny wait yields for
	/// at least a frame. From 20000 to 5000 that takes 51 steps, and the last step can pass below
	/// the target, so the final line writes the exact balance.
	/// </summary>
	IEnumerator CoinReduction(float toReduce,float PreAmount)
	{
		while(toReduce < PreAmount)
		{
            PreAmount -= 299f;
            PlayerPoints.text = PreAmount.ToString();
          
			yield return new WaitForSeconds(.0000001f);
		}

        PlayerPoints.text = (toReduce).ToString();
    }

	/// <summary>
	/// Closes the buy box without any purchase.
	/// </summary>
	public void NotBuy()
	{
		MsgBoxBuyBike.SetActive (false);
	}

}
