/*
 * Level picker: Start clamps the saved unlock count to totalLevels and enables every button up to
 * that index. OpenLevel and ButtonBack show the loading overlay, then switch scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class Exc_LevelSelection : MonoBehaviour {

public  int totalLevels;

	int unlockedLevels;

	public GameObject loading ;

	public Sprite  newImage;


	public Button[] levels;

	void Start () {

		
		
		Time.timeScale = 1;
		AdsTest.LoadAdmobIntertitial();
		// A stored 3 with totalLevels 10 enables buttons 0 to 3, since the test is <=; a stored 12
		// is clamped to 10, and a missing key gives 0, enabling button 0 only.
		if (PlayerPrefs.GetInt ("unlockedLevels") <= totalLevels) {
						if (unlockedLevels <= PlayerPrefs.GetInt ("unlockedLevels")) {
								unlockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
						}
		} else {
			unlockedLevels = totalLevels;
		}
		
		Debug.Log (unlockedLevels);
				for (int i = 0; i < levels.Length; i++) {
						if (i <= unlockedLevels) {
						
								levels[i].GetComponent<Image>().sprite = newImage;
								levels[i].GetComponent<Button>().enabled=true;
						
						}
				}

	}
	
	
	 /// <summary>
	 /// Polls once per frame until an ad is ready, then shows it.
	 /// </summary>
	 IEnumerator ShowUnityAdWhenReady ()
     {
         while (! Advertisement.isReady ())
             yield return null;
 
         Advertisement.Show ();
     }
	
		// Update is called once per frame
		void Update () {
		}

		public void OpenLevel(int level)
		{
		loading.SetActive(true);
		Application.LoadLevel(level);
	
		}
		
		public void ButtonBack()
		{
			loading.SetActive(true);
			// Loads the scene whose build index is one below the current one.
			Application.LoadLevel(Application.loadedLevel-1);
		}
}
