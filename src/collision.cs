/*
 * Runs one level's game states (quit, pause, crash, time-up and parking success) by switching UI
 * panels, Time.timeScale and the static hide flag. Other scripts read hide to stop drawing their
 * GUI. Update polls Escape and Timer.stop and applies the camera choice, OnCollisionEnter handles
 * crashes, and OnTriggerStay tracks the hit zone. Once the car is in the zone, a blink coroutine
 * toggles displayLabel. While the label is lit and distances are in range, OnGUI shows hints and
 * starts parked, which loads the completion scene and unlocks the next level.
 */
using UnityEngine;
using System.Collections;

public class collision : MonoBehaviour {
	
	
	/// <summary>
	/// Only OnTriggerStay writes it; because it is static, it keeps its value across level loads.
	/// </summary>
	public static int InHitZone;
	private bool displayLabel;
	private bool flashing;
	private bool parking;
	public GameObject mcam;
	public GameObject CameraTwo;
	public GameObject CameraOne;
	public int camechange;
	public GameObject pausepanel;
	public GameObject crashpanel;
	public GameObject timeoverpanel;
	public GameObject quitpanel;
	public GameObject crashed;
	/// <summary>
	/// Timer and wheel skip their OnGUI drawing while this is true, and so do the hint labels here.
	/// </summary>
	public static bool hide;
	public string currentLevel;
	public int worldIndex;
	public int levelIndex;
	public static int level=1;
	public bool IsPaused =false;
	public bool IsCrashed= false;
	public bool IsTimeUp= false;
	/// <summary>
	/// Latches the time-up branch so it runs once per level; restart and mainmenue set it back to
	/// true.
	/// </summary>
	public bool tstop= true;
	public AudioClip crush;
	
void Start(){
		currentLevel = Application.loadedLevelName;
	crashed.SetActive (true);
	pausepanel.SetActive (false);
	crashpanel.SetActive (false);
	timeoverpanel.SetActive (false);
	quitpanel.SetActive (false);
	hide = false;
	}
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			hide = true;
			crashed.SetActive (false);
			quitpanel.SetActive (true);
			pausepanel.SetActive (false);
			timeoverpanel.SetActive (false);
			crashpanel.SetActive (false);
			// A timeScale of 0 freezes scaled time, so Timer stops counting and the waits in
			// FlashLabel and parked do not end until time resumes.
			Time.timeScale=0;
		}
		// Timer.stop is false for a single frame, so tstop keeps this branch from running again;
		// timeScale is left unchanged here.
		if(Timer.stop==false&&tstop){
			tstop=false;
			crashed.SetActive (false);
			hide = true;
			slider.ReverseGear=1;
			timeoverpanel.SetActive (true);
			AdsManager.SharedObject ().ShowChartboostInterstitial ();
			IsTimeUp=true;
		}
		// Values 0, 1 and 2 select mcam, CameraOne and CameraTwo; any other value leaves the
		// cameras as they are.
		if (camechange == 0) {
			mcam.SetActive (true);
			CameraOne.SetActive (false);
			CameraTwo.SetActive (false);
		}
		else if (camechange == 1) {
			mcam.SetActive (false);
			CameraOne.SetActive (true);
			CameraTwo.SetActive (false);
		}
		else if (camechange == 2) {
			mcam.SetActive (false);
			CameraOne.SetActive (false);
			CameraTwo.SetActive (true);
		}
		
		// Starts the one endless blink coroutine once the car is in the zone.
		if(InHitZone==1&&!flashing){flashing=true;StartCoroutine(FlashLabel());}
		
		
		
	}
	public void pause(){
		IsPaused = true;
		crashed.SetActive (false);
		hide = true;
		pausepanel.SetActive (true);
		Time.timeScale=0;
		AdsManager.SharedObject().ShowChartboostInterstitial();
	}
	public void resume(){
		Time.timeScale=1;
		crashed.SetActive (true);
		pausepanel.SetActive (false);
		hide = false;
		IsPaused = false;
	}
	public void mainmenue(){
		IsPaused = false;
		IsCrashed = false;
		IsTimeUp = false;
		tstop= true;
		Application.LoadLevel ("main menu");
		AdsManager.SharedObject ().ShowChartboostInterstitial ();
	}
	
	
	void OnCollisionEnter(Collision col){
		if(col.gameObject.name=="Cube"){
			IsCrashed=true;
			crashed.SetActive (false);
			hide = true;
			slider.ReverseGear=1;
			crashpanel.SetActive (true);
			Time.timeScale=0;
			GetComponent<AudioSource>().PlayOneShot(crush);
			AdsManager.SharedObject().ShowChartboostInterstitial();
		}
	}
	
	public void ConfirmQuit(){
		Application.Quit ();
		tstop=true;
		AdsManager.SharedObject().ShowChartboostInterstitial();}
	/// <summary>
	/// Restores the panel that was showing before Escape, checking pause, then crash, then time-up;
	/// timeScale returns to 1 in every case, including a crash that had frozen it.
	/// </summary>
	public void CancelQuit(){
		Time.timeScale=1;
		quitpanel.SetActive (false);
		if(IsPaused){
			hide = true;
			crashed.SetActive (false);
			pausepanel.SetActive (true);
		}
		else if(IsCrashed){
			hide=true;
			crashed.SetActive(false);
			crashpanel.SetActive(true);
		}
		else if(IsTimeUp){
			hide=true;
			crashed.SetActive(false);
			timeoverpanel.SetActive(true);
		}
		else {
			hide=false;
			crashed.SetActive (true);
		}
	}
	
	
	
	
	/// <summary>
	/// Static fields outlive the scene load, so the Timer and slider statics are reset by hand
	/// before the current level reloads.
	/// </summary>
	public void restart(){
		IsPaused= false;
		IsCrashed = false;
		IsTimeUp = false;
		tstop = true;
		pausepanel.SetActive (false);
		timeoverpanel.SetActive (false);
		crashpanel.SetActive (false);
		Time.timeScale=1;
		Timer.starttime=false;
		Timer.stop = true;
		crashed.SetActive (true);
		slider.ReverseGear=1;
		Application.LoadLevel (Application.loadedLevel);
		hide=false;
		
		
	}
	
	/// <summary>
	/// Called for each collider the car stays in, so with several overlaps the last call in a
	/// physics step decides the value.
	/// </summary>
	void OnTriggerStay(Collider obj){
		if(obj.gameObject.name=="hit")
			InHitZone=1;
		else
			InHitZone=0;
	}
	
	/// <summary>
	/// Never ends; it toggles displayLabel every half second of scaled time, so it also stops while
	/// timeScale is 0.
	/// </summary>
	IEnumerator FlashLabel(){
		for(;;){
			displayLabel=true;
			yield return new WaitForSeconds(0.5f);
			displayLabel=false;
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	/// <summary>
	/// After two seconds of scaled time, the level counts as complete only if the car is still
	/// parked and in range and time is not up. One check waits at a time; later starts end at once.
	/// </summary>
	IEnumerator parked(){
		if(parking) yield break;
		parking=true;
		yield return new WaitForSeconds(2);{
			// displayLabel is read again after the wait, so a check that lands in the dark half of
			// a blink fails and OnGUI simply starts another one.
			if(displayLabel && !(ParkingChecker.Distance>=4) && !(d4.Distance>=5) && ParkingChecker.IsParked && !IsTimeUp)

			{
				Application.LoadLevel("level complete");
				AdsManager.SharedObject().ShowChartboostInterstitial();
				UnlockLevels();
				slider.ReverseGear=1;
			}
		}
		parking=false;
		
	}
	
	/// <summary>
	/// Cycles 0 to 1 to 2 and back to 0; Update applies the new camera on its next run.
	/// </summary>
	public void cameraposition(){
		if (camechange == 0)
			camechange = 1;
		else if (camechange == 1)
			camechange = 2;
		else if (camechange == 2)
			camechange = 0;
		
	}

	/// <summary>
	/// Matches names of the form Level{world}.{level}. For Level2.3, i is 1 and j is 3, so key
	/// Level2:4 is set to 1. A level numbered LockLevel.levels or higher matches nothing.
	/// </summary>
	public void UnlockLevels(){
		for(int i=0;i<LockLevel.worlds;i++)
		{
			for(int j=1;j<LockLevel.levels;j++)
			{
				if(currentLevel==("Level"+(i+1)+"."+j))
				{
					worldIndex=i+1;
					levelIndex=j+1;
					PlayerPrefs.SetInt ("Level" + worldIndex + ":" + levelIndex, 1);
				
				}
			}
		}

	}
	

	
	/// <summary>
	/// Each label needs ParkingChecker.Distance below 4 and d4.Distance below 5. When not parked,
	/// the hint shows. When parked, Park shows, or a blank label shows under hide; both parked
	/// cases start the check.
	/// </summary>
	void OnGUI(){
		if(displayLabel&&!(ParkingChecker.Distance>=4)&& !(d4.Distance>=5)&& !ParkingChecker.IsParked && !hide)
		{
			
			GUI.Label(new Rect(370, 200, 500, 500), "<color=red><size=40>Near To Park </size></color>");
		}
		if(displayLabel  && !(ParkingChecker.Distance>=4)&& !(d4.Distance>=5)&&ParkingChecker.IsParked && !hide)
			
		{
			
			GUI.Label(new Rect(390, 200, 500, 500), "<color=green><size=70>Park</size></color>");
			// OnGUI runs several times a frame; parked lets only one of these calls wait.
			StartCoroutine (parked());
		}
		
		if(displayLabel  && !(ParkingChecker.Distance>=4)&& !(d4.Distance>=5)&&ParkingChecker.IsParked  &&  hide )
			
		{
			
			GUI.Label(new Rect(370, 200, 500, 500), "<color=green><size=60> </size></color>");
			StartCoroutine (parked());
		}
		
		
	}
	

	
}
