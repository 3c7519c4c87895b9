/*
 * Runs one hunting level from start to finish. Start reads the mode and level chosen in
 * GuiManager, and one of the CallLevel methods sets the prefab index, the kill target and the
 * spawn cap. Update then spawns a prefab every 15 seconds at rotating points until the cap is
 * reached, shows the kill count, and schedules the fail or complete panel. The once flag lets only
 * the first end handler act. Canvas buttons change the time scale, toggle panels and load scenes,
 * and progress and cash are stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {


	public GameObject hod;
	public GameObject pausepanel;
	public GameObject completepanel;
	public GameObject failpanel;
	public GameObject loadingpanel;
	public GameObject player;
	public GameObject minimap;
	public GameObject nextbtn;
	public GameObject store;
	public GameObject extrapoints;
	public GameObject istructionpanel;
	/// <summary>
	/// Holds only the most recently spawned instance; each spawn overwrites it.
	/// </summary>
	private GameObject dinos;

	public GameObject[] Mode;
	public GameObject[] dinosprefabs;
	public GameObject[] dinopositions;
	public GameObject[] dinosaur;
	public GameObject[] dinopoistion;
	public WaypointGroup[] wavepointGroup;
	
	

	private Controller fpsplayer;
	public static bool homeback;
	public static bool zoomblock;
	public static bool help;
	public static bool Extrapoints;
	

	private bool once;
	/// <summary>
	/// Static kill counter, reset to 0 in Start for modes 1 to 3 and compared with Enemies every
	/// frame.
	/// </summary>
	public static int Killed;
	private int Enemies;
	private int levels;
	private int dino;
	/// <summary>
	/// Update spawns only while totaldinos is below this cap, so the cap can be lower than the kill
	/// target, as in mode 1 level 8 with 11 kills and a cap of 4.
	/// </summary>
	private int totaldinoslevelwise;
	private int totalscore;

    public Text Enemy;
	private Animator anim;

	
	private float time;

	/// <summary>
	/// Count of spawns made this level, reset in Start and raised by instantiate.
	/// </summary>
	public static int totaldinos;

	/// <summary>
	/// Reset to 0 here and set to the current mode by call just before scene 1 loads.
	/// </summary>
	public static int islevel;

	public Material Dayskybox;
	public Material nightskybox;

	public Text tips;
    private int l;
    /// <summary>
    /// Index into dinopositions that wraps after 6, so points 0 to 6 are used in turn.
    /// </summary>
    private int spawnpoint;

    private int mode;


	

	/// <summary>
	/// Activates the dinosaur entry matching GuiManager.Dinono 0 to 3; any other value activates
	/// none.
	/// </summary>
	void OnEnable(){
		if (GuiManager.Dinono == 0) 
		{
			dinosaur[0].SetActive(true);
		} 
		else
		if(GuiManager.Dinono == 1)
		{
			dinosaur[1].SetActive(true);
		}
		else
		if(GuiManager.Dinono == 2)
		{
			dinosaur[2].SetActive(true);
		}
		else
		if(GuiManager.Dinono == 3)
		{
			dinosaur[3].SetActive(true);
		}
	}
	
	// Use this for initialization
	void Start () {
		
		AdsManager.Instance.HideAdmobInterstitial();
		AdsManager.Instance.hideSmartBanner();
		islevel = 0;
		mode = GuiManager.Mode;
		levels = GuiManager.level;
		// Level 1 slows time to 0.01 and shows the instruction panel until cancel restores normal
		// speed.
		if (levels == 1) {
			Time.timeScale = 0.01f;
			istructionpanel.SetActive(true);
		}
		else
		{
			Time.timeScale = 1f;
		}
		l = 0;
		totalscore = 0;
		totaldinos = 0;
		// Any other mode runs no level setup, so Enemies stays 0.
		if (mode == 1) {
			Killed = 0;
			CallLevel();
		} else if (mode == 2) {
			Killed = 0;
			CallLevel2();
		} else if (mode == 3) {
			Killed = 0;
			CallLevel3();
		}
		once = true;
        
        player = GameObject.FindGameObjectWithTag("Player");

		fpsplayer = player.GetComponent<Controller>(); 
		
		
		// Update spawns once time reaches 15, so the first spawn comes about 7 scaled seconds
		// after start and later ones every 15.
		time = 8f;
		
    
	}

	


    /// <summary>
    /// Spawns at the current point when the player is more than 10 units away and then advances.
    /// Otherwise it advances first and spawns at the next point without a second distance check.
    /// The waypoint group is set on the prefab before cloning, so the new instance carries it.
    /// </summary>
    void instantiate()
    {
        if (Vector3.Distance(player.transform.position, dinopositions[spawnpoint].transform.position) > 10)
        {
            
            dinosprefabs[dino].GetComponent<AI>().waypointGroup = wavepointGroup[AI.i];
            dinos = Instantiate(dinosprefabs[dino], dinopositions[spawnpoint].transform.position, dinopositions[spawnpoint].transform.rotation) as GameObject;
            totaldinos++;
            spawnpoint++;
            // For example, spawnpoint 6 becomes 7 and wraps to 0.
            if (spawnpoint > 6)
            {
                spawnpoint = 0;
            }
        }
        else {
            spawnpoint++;
            if (spawnpoint > 6)
            {
                spawnpoint = 0;
            }
				dinosprefabs[dino].GetComponent<AI>().waypointGroup = wavepointGroup[AI.i];
				dinos = Instantiate(dinosprefabs[dino], dinopositions[spawnpoint].transform.position, dinopositions[spawnpoint].transform.rotation) as GameObject;
				totaldinos++;
        }

           
    }

	void WaitCall(){
		dinos = Instantiate (dinosprefabs [8], dinopositions [spawnpoint].transform.position, dinopositions [spawnpoint].transform.rotation) as GameObject;
	}

	// Update is called once per frame
	void Update () {
		// Static flag raised outside this method; each raise adds 100 to totalscore and shows the
		// bonus panel for 2 seconds.
		if (Extrapoints == true) 
		{
			totalscore = totalscore + 100;
			extrapoints.SetActive(true);
			Extrapoints = false;
			Invoke("Callhitpoints",2f);
		}
		// Time.deltaTime is scaled, so the spawn timer stops while the game is paused at time
		// scale 0.
		time += Time.deltaTime;
        if (totaldinos < totaldinoslevelwise && time >= 15)
		{
            instantiate();
			time = 0;
		}	

		// The "00" format pads both counts, so 3 of 11 shows "03/11".
		Enemy.text = Killed.ToString ("00") + "/" + Enemies.ToString("00");
		
		// This is invoked on every frame that the condition holds, but the once flag lets only the
		// first LevelFailed or LevelComplete call act.
		if (fpsplayer.hitPoints <= 0)
		{
			Invoke("LevelFailed",1f);
		}

		if (Killed >= Enemies) 
		{

			Invoke("LevelComplete",2f);

		}

		

	}




	/// <summary>
	/// Dispatches on the string sent by a UI button; unknown strings do nothing.
	/// </summary>
	public void canvasbtn(string btn){
		if (btn == "pause") {
			zoomblock = true;
			AdsManager.Instance.showSmartBanner();
			// A time scale of 0 freezes gameplay and the spawn timer until resume sets it back to
			// 1.
			Time.timeScale = 0;
			hod.SetActive(false);
			pausepanel.SetActive(true);
			minimap.SetActive(false);

		} else if (btn == "home") {
			homeback = true;
			AdsManager.Instance.ShowInterstitail();
			// Invoke delays use scaled time, so the time scale is restored before the 2 second
			// callhome delay.
			Time.timeScale = 1;
			pausepanel.SetActive(false);
			loadingpanel.SetActive(true);
			Invoke("callhome",2f);


		} else if (btn == "replay") {
			Time.timeScale = 1;
			AdsManager.Instance.hideSmartBanner();
			Application.LoadLevel (Application.loadedLevel);
			pausepanel.SetActive (false);
			completepanel.SetActive (false);
			failpanel.SetActive (false);
		} else if (btn == "restart") {
			// Same as replay, but it also reports a paused level to AdsManager.
			AdsManager.Instance.hideSmartBanner();
			AdsManager.Instance.Levelpaused();
			Time.timeScale = 1;
			Application.LoadLevel (Application.loadedLevel);
			pausepanel.SetActive (false);
			completepanel.SetActive (false);
			failpanel.SetActive (false);
		} 
		else if (btn == "resume") {

			AdsManager.Instance.hideSmartBanner();
			Time.timeScale = 1;
			pausepanel.SetActive(false);
			hod.SetActive(true);
			minimap.SetActive(true);
		}
		else if(btn == "next"){
			Time.timeScale = 1;
			pausepanel.SetActive(false);
			loadingpanel.SetActive(true);
			// After 2 seconds, call records the mode in islevel and loads scene 1.
			Invoke("call",2f);
		}
	}

	/// <summary>
	/// Closes the level 1 instruction panel and restores normal time.
	/// </summary>
	public void cancel(){
		Time.timeScale = 1;
		istructionpanel.SetActive (false);
	}

	void Callhitpoints(){
		extrapoints.SetActive(false);


	}


	void callhome()
	{
		Application.LoadLevel(1);
	}
	void call(){

		if (GuiManager.Mode == 1) {
						islevel = 1;			
				} else if (GuiManager.Mode == 2) {
						islevel = 2;
				} else if (GuiManager.Mode == 3) {
						islevel = 3;
				}

		Application.LoadLevel(1);
	}

	
	void LevelFailed(){
		if (once) {
			// Slows time to near zero instead of stopping it.
			Time.timeScale = 0.0001f;
			zoomblock = true;
			minimap.SetActive(false);
			AdsManager.Instance.showSmartBanner();
			AdsManager.Instance.levelfailed();
			once = false;
			hod.SetActive(false);
			failpanel.SetActive(true);
		}
	}

	/// <summary>
	/// Mode 3 picks an animal prefab 9 to 15.
	/// </summary>
	void CallLevel3(){
		// Levels 8 to 14 reuse the prefabs of levels 1 to 7 with higher targets; other levels
		// change nothing.
		if(levels == 1){
			tips.text = "Hunt 4 Bears";
			Enemies = 4;
			dino = 9;
			totaldinoslevelwise = 4;
		}
		else
		if(levels == 2){
			tips.text = "Hunt 5 Boars";
			Enemies = 5;
			dino=10;
			totaldinoslevelwise = 4;
		}
		else
		if(levels == 3){
			tips.text = "Hunt 5 Elephants";
			Enemies = 5;
			dino=11;
			totaldinoslevelwise = 5;
		}
		else
		if(levels == 4){
			tips.text = "Hunt 6 Wolfs";
			Enemies = 6;
			dino=12;
			totaldinoslevelwise = 5;
		}
		else
		if(levels == 5){
			tips.text = "Hunt 7 Lions";
			Enemies = 7;
			dino=13;
			totaldinoslevelwise = 5;
		}
		else
		if(levels == 6){
			tips.text = "Hunt 8 Rhino";
			Enemies = 8;
			dino=14;
			totaldinoslevelwise = 5;
		}
		else
		if(levels == 7){
			tips.text = "Hunt 8 Hippo";
			Enemies = 8;
			dino=15;
			totaldinoslevelwise = 6;
		}

		else
		if(levels == 8){
			tips.text = "Hunt 9 Bears";
			Enemies = 9;
			dino=9;
			totaldinoslevelwise = 4;
		}
		
		else
		if(levels == 9){
			tips.text = "Hunt 10 Boars";
			Enemies = 10;
			dino=10;
			totaldinoslevelwise = 4;
		}
		else
		if(levels == 10){
			tips.text = "Hunt 11 Elephants";
			Enemies = 11;
			dino=11;
			totaldinoslevelwise = 5;
		}
		else
		if(levels == 11){
			tips.text = "Hunt 12 Wolfs";
			Enemies = 12;
			dino=12;
			totaldinoslevelwise = 5;
		}
		else
		if(levels == 12){
			tips.text = "Hunt 13 Lions";
			Enemies = 13;
			dino=13;
			totaldinoslevelwise = 5;
		}
		else
		if(levels == 13){
			tips.text = "Hunt 14 Rhino";
			Enemies = 14;
			dino=14;
			totaldinoslevelwise = 5;
		}
		else
		if(levels == 14){
			tips.text = "Hunt 15 Hippo";
			Enemies = 15;
			dino=15;
			totaldinoslevelwise = 6;
		}
		
	}



	void CallLevel2(){
		 // Mode 2 always uses prefab 7, and Enemies equals the level plus 3.
		 dino = 7;
		if(levels == 1){
			Enemies = 4;
			totaldinoslevelwise = 4;

		}
		else
		if(levels == 2){
			Enemies = 5;
			totaldinoslevelwise = 4;

		}
		else
		if(levels == 3){
			Enemies = 6;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 4){
			Enemies = 7;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 5){
			Enemies = 8;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 6){
			Enemies = 9;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 7){
			Enemies = 10;
			totaldinoslevelwise = 6;

		}
		else
			
		if(levels == 8){
			Enemies = 11;
			totaldinoslevelwise = 4;

		}
		
		else
		if(levels == 9){
			Enemies = 12;
			totaldinoslevelwise = 4;

		}
		else
		if(levels == 10){
			Enemies = 13;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 11){
			Enemies = 14;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 12){
			Enemies = 15;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 13){
			Enemies = 16;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 14){
			Enemies = 17;
			totaldinoslevelwise = 6;

		}
		tips.text = "Hunt " + Enemies +" Soldiers";
	}

	/// <summary>
	/// Prefab index is (level - 1) mod 7 and Enemies is the level plus 3, so level 10 gives prefab
	/// 2, 13 kills and a cap of 5.
	/// </summary>
	void CallLevel(){
		
		if(levels == 1){
			Enemies = 4;
			dino = 0;
			totaldinoslevelwise = 4;

		}
		else
		if(levels == 2){
			Enemies = 5;
			dino=1;
			totaldinoslevelwise = 4;

		}
		else
		if(levels == 3){
			Enemies = 6;
			dino=2;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 4){
			Enemies = 7;
			dino=3;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 5){
			Enemies = 8;
			dino=4;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 6){
			Enemies = 9;
			dino=5;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 7){
			Enemies = 10;
			dino=6;
			totaldinoslevelwise = 6;

		}
		else
			
		if(levels == 8){
			Enemies = 11;
			dino=0;
			totaldinoslevelwise = 4;

		}
		
		else
		if(levels == 9){
			dino=1;
			Enemies = 12;
			totaldinoslevelwise = 4;

		}
		else
		if(levels == 10){
			Enemies = 13;
			dino=2;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 11){
			dino=3;
			Enemies = 14;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 12){
			dino=4;
			Enemies = 15;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 13){
			dino=5;
			Enemies = 16;
			totaldinoslevelwise = 5;

		}
		else
		if(levels == 14){
			dino=6;
			Enemies = 17;
			totaldinoslevelwise = 6;

		}
		tips.text = "Hunt " + Enemies +" Dino's";
	}	

	void LevelComplete(){
		if (once) {
			Time.timeScale = 0.0001f;
			
			// PlayerPrefs.GetInt returns 0 for a missing key, so the first completion stores
			// totalscore as the cash.
			PlayerPrefs.SetInt("TotalCash" , PlayerPrefs.GetInt("TotalCash") + totalscore);
			
			if(GuiManager.Mode == 1){

				// Stores the level only when it is above the saved value, so replaying an earlier
				// level never lowers progress.
				if(levels > PlayerPrefs.GetInt("Levels"))
				{
				PlayerPrefs.SetInt("Levels" , levels);
				}


			}
			else
			if(GuiManager.Mode == 2){
				if(levels > PlayerPrefs.GetInt("Levels2"))
				PlayerPrefs.SetInt("Levels2" , levels);
			}
			else
			if(GuiManager.Mode == 3){
				if(levels > PlayerPrefs.GetInt("Levels3"))
					PlayerPrefs.SetInt("Levels3" , levels);
			}
			zoomblock = true;
			minimap.SetActive (false);
			AdsManager.Instance.showSmartBanner();
			AdsManager.Instance.Levelcomplete();
			once = false;
			hod.SetActive (false);
			completepanel.SetActive (true);	

		}
	}


}
