/*
 * Runs one level. Start activates the vehicle whose index matches the SelectedTruck preference,
 * resets the static flags and the countdown, and after one second shows the objective and the
 * level's help text. ButtonStart sets isGameStarted, which lets Update count down and lets
 * CarController take input, since the three static flags are the shared state other scripts read.
 * Pause, success and failure freeze time with timeScale 0 and are guarded by the same flags, so
 * after success or failure none of them fires again until Start resets the flags. The Btn_ methods
 * show the loading image and change scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class GamePlayManager : MonoBehaviour {

	public GameObject[] vehicleSelected;
	/// <summary>
	/// Static, so the count survives scene reloads: the first two calls load an AdMob interstitial,
	/// the third shows a Unity ad and resets the cycle.
	/// </summary>
	public static int admobCalledCount = 0;
	public  GameObject dia_paused;
	public  GameObject dia_failed;
	public  GameObject dia_success;
	public  GameObject btn_paused;
	public  GameObject btn_ok;
	
	
	public GameObject loading;
	
	public GameObject objective;
	/// <summary>
	/// Read every frame by CarController.Update to gate input.
	/// </summary>
	public static bool isGameStarted;
	public static bool isGameOvered;
	public static bool isGamePaused;
	
	public Text timeText;
	
	public GameObject[] hideAll;
	
	public float gameTime;
	
	private float timeDec;
	float totalTimeUsed;
	
	public UnityEngine.UI.Text uiScore;
	
	public UnityEngine.UI.Text passengersText;
	
	public UnityEngine.UI.Text scoreText;
	
	public UnityEngine.UI.Text totalScore;
	public UnityEngine.UI.Text totalTimeToComplete;
	
	public UnityEngine.UI.Text passengersText2;
	
	public UnityEngine.UI.Text scoreText2;
	
	public UnityEngine.UI.Text totalScore2;
	public GameObject loadingImage;
	public UnityEngine.UI.Text helpText;
	
	bool isHelpCalled;
	
	public int playerTotalScore;
	public GameObject uiCamera;
	public GameObject[]  acitveAfterHelp;
	
	int timeInt;
	bool showTruckDriveUi = false;
	int scoreIncrement;
	
	int _currentLevelScore;
	int _allScore;
	void Start () {
		
		Time.timeScale = 1;
		
		Debug.Log ("selected truck " + PlayerPrefs.GetInt ("SelectedTruck"));
		
		// Only the vehicle at the stored index stays active; a missing key selects index 0.
		for(int i=0;i<vehicleSelected.Length;i++)
		{	
			if(i == PlayerPrefs.GetInt ("SelectedTruck"))
			{
				vehicleSelected[i].SetActive(true);
			}
			else
			{
				vehicleSelected[i].SetActive(false);	
			}
		}
		
		
		Debug.Log ("joystick lvel " + JoystickEvent.levelCount);
		
		
		Time.timeScale = 1;
		totalTimeUsed = 0;
		
		Invoke("ActiveObjective",1);
		// MainMenuScript reads this flag on its next Start, shows the rate prompt and clears it.
		PlayerPrefs.SetInt ("RateUs", 1);
		Advertisement.Initialize (AdsTest.UnityAdsId,false);
		
		timeDec = gameTime;
		isGamePaused = false;
		isGameStarted = false;
		isGameOvered = false;
		showTruckDriveUi= false;
	}
	
	void ActiveObjective()
	{
		HelpController(Application.loadedLevel);
		objective.SetActive(true);
		btn_ok.SetActive(true);
	}
	
	void Update () {
		
		scoreText.text =PlayerPrefs.GetInt("totalScore")+"";
		
		uiScore.text = scoreText.text;
		
		totalTimeToComplete.text = Mathf.FloorToInt (totalTimeUsed)+" Sce";
		
		// At 20000 or more the label keeps its last value.
		if(PlayerPrefs.GetInt("totalScore")<20000){
			totalScore.text = PlayerPrefs.GetInt("totalScore")+"";
			}else{
		}

		if(isGameStarted && !isGamePaused && !isGameOvered)
		{
			totalTimeUsed +=Time.deltaTime;
			// The countdown stops at 0.1 seconds and then fails the level; because Dialog_Failed
			// sets isGameOvered, it runs only once. With gameTime 60 the label shows 59 after the
			// first frame.
			if(timeDec>0.1f){
				
				timeDec-=Time.deltaTime;
				
				
				
				timeText.text = Mathf.FloorToInt(timeDec)+"";
			}
			else{
				Dialog_Failed();	
			}
		}
	}
	
	IEnumerator ShowUnityAdWhenReady ()
     {
         	while (! Advertisement.isReady ())
             yield return null;
 			Advertisement.Show ();
     }
	
	public void Dialog_Paused()
	{
		
		// timeScale 0 freezes the countdown. In truck drive, the shared toggle showTruckDriveUi starts
		// false, so pause hides the UI camera and Btn_Resume shows it.
		if(isGameStarted &&! isGamePaused  && !isGameOvered){
			
			Time.timeScale = 0;
			Rotation.stopsteer = false;
			isGamePaused = true;
			dia_paused.SetActive(true);
		
				if(JoystickEvent.isTruckDrive){
				Rotation.stopsteer = false;
				uiCamera.gameObject.SetActive(showTruckDriveUi);
				btn_paused.SetActive(showTruckDriveUi);
				showTruckDriveUi = !showTruckDriveUi;
				}else{
					foreach(GameObject g in hideAll)
					{
						g.SetActive(false);
					}	
				}
			}		
	}
		
	private void AdCallingGamePlay()
	{
		if(admobCalledCount<2)
		{
			AdsTest.LoadAdmobIntertitial();
			admobCalledCount++;
		}
		else
		{
			StartCoroutine (	ShowUnityAdWhenReady ());
			admobCalledCount = 0;
		}
	}
	
	public void Dialog_Successed()
	{
		
		if(isGameStarted &&! isGamePaused  && !isGameOvered){
		Time.timeScale = 0;
		Rotation.stopsteer = false;
		AdCallingGamePlay();
		
		isGameOvered = true;
		
		
				// Stores the scene index minus 2 if that is higher, so finishing scene 5 records
				// 3, which the level picker reads to enable buttons 0 to 3.
				if(PlayerPrefs.GetInt("unlockedLevels") < Application.loadedLevel-2){
				PlayerPrefs.SetInt("unlockedLevels",(Application.loadedLevel-2));
			}
		
			dia_success.SetActive(true);
			
			isGameOvered = true;
			
			foreach(GameObject g in hideAll)
				{
					g.SetActive(false);
				}
		}
	}
	
	
	
	public void Dialog_Failed(){
		
		if(isGameStarted &&! isGamePaused  && !isGameOvered){
			isGameOvered = true;
			Time.timeScale = 0;
			
			Rotation.stopsteer = false;
			AdCallingGamePlay();
			
			dia_failed.SetActive(true);
			
			isGameOvered = true;
			
			if(JoystickEvent.isTruckDrive){
						Rotation.stopsteer = false;
						uiCamera.gameObject.SetActive(false);
					}
			foreach(GameObject g in hideAll)
				{
					g.SetActive(false);
				}
		}
	}
	
	public void ActiveLoading(){
		loadingImage.SetActive(true);
			
	}
	/// <summary>
	/// Restores timeScale 1 without checking whether the game was paused.
	/// </summary>
	public void Btn_Resume(){
		
		Time.timeScale = 1;
		Rotation.stopsteer = true;
		dia_paused.SetActive(false);
		isGamePaused = false;
		if(JoystickEvent.isTruckDrive){
			Rotation.stopsteer = true;
			uiCamera.gameObject.SetActive(showTruckDriveUi);
			btn_paused.SetActive(showTruckDriveUi);
			showTruckDriveUi = !showTruckDriveUi;
		}else{
			foreach(GameObject g in hideAll)
			{
				g.SetActive(true);
			}
		}
	}
	
	public void Btn_Restart(){
		
		ActiveLoading();
		AdsTest.LoadAdmobIntertitial();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Btn_Main(){
		ActiveLoading();
		Application.LoadLevel(0);
	}
	
	public void Btn_Levels(){
		ActiveLoading();
		Application.LoadLevel(1);
	}
	
	public void Btn_Next(){
		ActiveLoading();
		Application.LoadLevel(Application.loadedLevel+1);
	}
	public void Btn_Paused(){
		Dialog_Paused();
	}
	
	
	/// <summary>
	/// Setting isGameStarted starts the countdown in Update and lets the car take input.
	/// </summary>
	public void ButtonStart() {
		Rotation.stopsteer = true;
		btn_ok.SetActive(false);
		objective.SetActive(false);
		isGameStarted = true;
		foreach(GameObject g in hideAll)
			{
				g.SetActive(true);
			}
	}
	
	
	public void ScoreCal()
	{
		// The increment grows with each call, so three calls add 100, 200 and 300, for 600 in
		// total.
		scoreIncrement+=100;
		PlayerPrefs.SetInt("totalScore",PlayerPrefs.GetInt("totalScore")+scoreIncrement);
	}
	
	/// <summary>
	/// Chooses text by scene index; both branches of each case set the same text, and other indices
	/// leave it unchanged.
	/// </summary>
	public void HelpController(int level)
	{
		switch(level)
		{
		case 3:
		case 6:
		case 9:
		case 12:
			if(!isHelpCalled)
			{
				helpText.text = "Load Animals on The Truck One by One";
				isHelpCalled=true;
			}
			else
			{
				helpText.text = "Load Animals on The Truck One by One";
			}
			break;
		case 4:
		case 7:
		case 10:
			if(!isHelpCalled)
			{
				helpText.text = "Drive Carefully, Take Animals to the City Zoo, Follow the arrow.";
				isHelpCalled=true;
			}
			else
			{
				helpText.text = "Drive Carefully, Take Animals to the City Zoo, Follow the arrow.";
			}
			break;
		case 5:
		case 8:
		case 11:
			if(!isHelpCalled)
			{
				helpText.text = "Unload Animals one by one";
				isHelpCalled=true;
			}
			else
			{
				helpText.text = "Unload Animals one by one";
			}
			break;
		default:
			break;
		}
		
	}
}
