/*
 * Runs the level-selection screen. Awake asks the ad helper to load an interstitial, and Start
 * asks it to show the ad. Start also seeds the PlayerPrefs keys "LevelNo" and "UnLockedLevels" and
 * turns on lock overlays for levels past the unlocked count. A tap that hits a level picture goes
 * through CheckLevelLocked, which stores the chosen level and loads a scene by build index. The
 * ten levelXClick button handlers and SelectBtnClick skip the lock check and always load the next
 * build index. The back button waits briefly and then loads the previous one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class LevelSelectionSceneScript : MonoBehaviour {

	//***Audio***
		public AudioClip sound_touch;

	#region M_Private_Variables
	/// <summary>
	/// Written by Physics.Raycast in Update and read only in that same frame.
	/// </summary>
	RaycastHit hit;
	#endregion M_Private_Variables
	#region M_Public_Variables
	/// <summary>
	/// Position i in this array stands for level i + 1, so the tap handler passes the array index
	/// straight to CheckLevelLocked.
	/// </summary>
	public GameObject[] LevelPictures; 
	public GameObject levelLockedDialogue;
	/// <summary>
	/// LevelLockDisplay indexes this array from the unlocked count up to 9, so it needs at least
	/// totalLevels entries.
	/// </summary>
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	public GameObject levelObj;
	public GameObject[] LevelRefrence;
	#endregion M_Public_Variables
	/// <summary>
	/// Upper bound for the lock loop. The count of pictures does not change it.
	/// </summary>
	private int totalLevels = 10;
	private int unlockedLevels;
	private int levelselected = 1 ;
	/// <summary>
	/// Taps on pictures are ignored while this is true.
	/// </summary>
	private bool IsShowLevelLockDialogue = false;
	
	int selectedLevel = 1;

	/// <summary>
	/// Awake runs before Start, so the ad load is requested before Start asks for it to be shown.
	/// </summary>
	void Awake(){
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId , MoPubAds._locSelectionScene);
	}
	
	void Start () {
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId , MoPubAds._locSelectionScene);

	

		// A missing key reads as 0, and so does a stored 0. Either way the current level becomes
		// 1.
		if(PlayerPrefs.GetInt("LevelNo",0)==0)
		{PlayerPrefs.SetInt("LevelNo",1);
		}
		Debug.Log("unlocked levels are : "+PlayerPrefs.GetInt("UnLockedLevels"));
		// At least level 1 is always open. The value is cached once in unlockedLevels and is not
		// reread while the scene runs.
		if(PlayerPrefs.GetInt("UnLockedLevels",0)==0)
		{PlayerPrefs.SetInt("UnLockedLevels",1);}
		unlockedLevels = PlayerPrefs.GetInt("UnLockedLevels");

		// Runs after the default above is written, so the lock loop starts at index 1 or higher.
		LevelLockDisplay();
		
	}

	// Update is called once per frame
	void Update () {
	
		// The ray goes through the pointer from the camera tagged MainCamera. Touch input reaches
		// this code through the mouse-emulation path.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		// Only the frame the button goes down counts, and only when the ray hits some collider.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray , out hit))
		{ 	
			// Every picture is checked. There is no break, so a collider shared by two pictures
			// would trigger both.
			for(int i=0 ; i < LevelPictures.Length ; i++)
			{
				if(hit.collider.gameObject == LevelPictures[i].gameObject && IsShowLevelLockDialogue==false)
					{
					CheckLevelLocked(i);
					}
			} 

		}
	}


	public void sound_click(){
		
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}


	/// <summary>
	/// Example: with unlockedLevels 3, pictures 0–2 open their levels, and picture 3 only logs its
	/// index.
	/// </summary>
	public void CheckLevelLocked(int pictureIndex)
	{
			Debug.Log (unlockedLevels);
			GetComponent<AudioSource>().PlayOneShot(sound_touch);
		// pictureIndex is 0-based, so picture i counts as open while i is below
		// unlockedLevels.
		if(pictureIndex < unlockedLevels){
		
		if(Application.platform == RuntimePlatform.Android && !Application.isEditor)
		{
		}
			// LevelNo is 1-based, so picture 0 stores 1.
			PlayerPrefs.SetInt("LevelNo",pictureIndex + 1) ;
			// Flushes the key to storage before the scene is replaced, so the next scene reads the
			// new value.
			PlayerPrefs.Save();
				// The loading overlay is turned on before the synchronous load starts.
				loading.SetActive(true);
			// Levels start at build index 2, so picture 0 loads scene 2 and picture 9 loads scene
			// 11.
			Application.LoadLevel(pictureIndex + 2);
		}
		else{
				Debug.Log(pictureIndex);
		
			}

	
	}
	public void LevelLockDisplay ()
	{
		// Example: UnLockedLevels 3 turns on Locks[3] through Locks[9]. Locks[0] to Locks[2] are
		// left in whatever state the scene gave them.
		for(int i = PlayerPrefs.GetInt("UnLockedLevels"); i < totalLevels; i++)
		{
			Locks[i].SetActive(true);
		}
	}

	
	/// <summary>
	/// Gives the touch sound started in BackBtnClick half a second before the scene is swapped for
	/// the previous build index.
	/// </summary>
	IEnumerator WaitForLevel()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(Application.loadedLevel - 1);
	}
	
	public void BackBtnClick()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		StartCoroutine(WaitForLevel());
	}
	
	/// <summary>
	/// Uses levelselected, which stays 1 unless a levelXClick handler has changed it. The load goes
	/// to the next build index, not the picture-based index.
	/// </summary>
	public void SelectBtnClick()
	{
		loading.SetActive(true);
			PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}

	/// <summary>
	/// All ten levelXClick handlers share one body and differ only in the number stored as LevelNo.
	/// None of them checks the unlocked count.
	/// </summary>
	public void levelOneClick(){
		levelselected = 1;
		MoPubAds.hideBanner (true);
		// Stop cuts off any sound already playing on this source. The touch sound is then played
		// after the load call.
		GetComponent<AudioSource>().Stop ();

		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
	public void levelTwoClick(){
		levelselected = 2;
		MoPubAds.hideBanner (true);
		GetComponent<AudioSource>().Stop ();
		
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
	public void levelThreeClick(){
		levelselected = 3;
		MoPubAds.hideBanner (true);
		GetComponent<AudioSource>().Stop ();
		
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
	public void levelFourClick(){
		levelselected = 4;
		MoPubAds.hideBanner (true);
		GetComponent<AudioSource>().Stop ();
		
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
	public void levelFiveClick(){
		levelselected = 5;
		MoPubAds.hideBanner (true);
		GetComponent<AudioSource>().Stop ();
		
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
	public void levelSixClick(){
		levelselected = 6;
		MoPubAds.hideBanner (true);
		GetComponent<AudioSource>().Stop ();
		
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
	public void levelSevenClick(){
		levelselected = 7;
		MoPubAds.hideBanner (true);
		GetComponent<AudioSource>().Stop ();
		
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
	public void levelEightClick(){
		levelselected = 8;
		MoPubAds.hideBanner (true);
		GetComponent<AudioSource>().Stop ();
		
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
	public void levelNineClick(){
		levelselected = 9;
		MoPubAds.hideBanner (true);
		GetComponent<AudioSource>().Stop ();
		
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
	public void levelTenClick(){
		levelselected = 10;
		MoPubAds.hideBanner (true);
		GetComponent<AudioSource>().Stop ();
		
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel + 1);
		sound_click();
	}
}
