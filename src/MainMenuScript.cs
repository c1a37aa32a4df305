/*
 * Main menu: Start resets timeScale and loads the ad network, and if GamePlayManager left RateUs
 * at 1 it shows the rate prompt once and clears the flag. Escape hands off to AdsTest's exit
 * dialog, while ButtonExit and ButtonNo toggle the in-scene exit dialog and the hideAll objects,
 * with isExitCalled blocking repeated opens.
 */
using UnityEngine;
public class MainMenuScript : MonoBehaviour {
		
		public GameObject[] hideAll;
		public GameObject exitDia;
		
		bool isExitCalled;
		
		
		void Start () {
			
			Time.timeScale = 1;
					AdsTest.LoadAdnetwork();
		isExitCalled = false;
		if(PlayerPrefs.GetInt("RateUs") == 1)
		{
			AdsTest.RateUs();
			PlayerPrefs.SetInt("RateUs",0);
		}
		}
		
		// Update is called once per frame
		void Update () {
			
			if(Input.GetKeyDown(KeyCode.Escape)){
			AdsTest.LoadAdmobIntertitial();
			AdsTest.ExitDialog();
			}
		}
		
		
		public  void ButtonPlay(){
			// Scene 1 is the level picker, the same scene GamePlayManager.Btn_Levels loads.
			Application.LoadLevel(1);
			}
			
	
		public void ButtonMore(){
			AdsTest.MoreApps();
			}
		
		public void ButtonYes()
		{
			if (Input.GetKeyDown(KeyCode.Escape)){
				  Application.Quit();
			 }else{
				 Application.Quit();	
			 }
		}
		
		public void ButtonNo()
		{
			isExitCalled =false;
			exitDia.SetActive(false);
			foreach(GameObject g in hideAll)
			{
				g.SetActive(true);
			}
		}
		
		public void ButtonExit(){
			
			if(!isExitCalled){
				AdsTest.LoadAdmobIntertitial();
				isExitCalled = true;
				exitDia.SetActive(true);	
				foreach(GameObject g in hideAll)
				{
					g.SetActive(false);
				}
			}
			
		}
	
	}
