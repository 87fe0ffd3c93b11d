/*
 * Runs one gameplay scene. On load it reads saved progress from PlayerPrefs and sets up either a
 * numbered story mission or a survival wave. Each frame it then polls static counters and flags,
 * which other scripts can change, to refresh the HUD and to fire MissionCompleted or MissionFailed
 * once. Timed work is queued with Invoke by method name: placing the player, the mission-5
 * countdown and the self-repeating Refill poll. The public methods change Time.timeScale and the
 * static flags, and most then load a scene through AsynchronousLoad or quit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections.Generic;    
using System;


public class GameManager : MonoBehaviour {

    public WeaponsManagement Wm;
    public bool count;
    public GameObject OutOfAmmoPanel;
    /// <summary>
    /// Static, so it is shared and outlives scene loads; Refill polls it, and SwitchingWeapon
    /// clears it.
    /// </summary>
    public static bool IsRefill = false;
    bool outAmmoScheduled;
	public GameObject light;
	int answer;
	public GameObject RunButton;
	public GameObject SwapButton;
	public GameObject GrenadeIcon;
	public static bool HaveGrenade;
	public GameObject MovementPad;
	public GameObject timer;
    public GameObject RefillAmmoPanel;
	public GameObject camera1;
	public Text[] BulleftsleftText;
	public GameObject[] Mission;
	public GameObject[] PlayerPos;
	public GameObject FPS;
	public GameObject PlayerWeapons;
	public GameObject[] Guns;
	public GameObject CF;
	public GameObject MissionCompletedPanel;
	public GameObject MissionFailedPanel;
	public GameObject PausePanel;
	public GameObject LoadingScreen;
	public Text LoadingText;
	public Slider loadingslider;
	int MissionNo;
	public Text EnemiesLeftText;
	/// <summary>
	/// These statics keep their values across scene loads; Start resets GameOver and MissionDone,
	/// and only the mission setup sets MissionStart.
	/// </summary>
	public static bool PreviewDone, GameOver, MissionDone, MissionStart,ObjectiveMission;
	public static int EnemiesLeft, MissionObjectivesLeft;
	public static bool IsTutorial;
	public Text HealthText;
	public float health;
	public Image healthimage;
    int music;
    int graphics;
	public static bool HeadShotToggle;
	public GameObject HeadShotText;

	public Text TimerText;
	/// <summary>
	/// Countdown in whole seconds, used only by mission 5.
	/// </summary>
	int seconds = 60;
	int secondsPerMinute = 60;
	public GameObject RestartButton;
    // Use this for initialization
    public GameObject TutorialHolder;
    void Start () {
		GameOver = false;
		MissionDone = false;
        // Starts the Refill poll, which then keeps itself going every 5 seconds.
        Invoke("Refill",5f);
        if(CameraMov.IsSurvival)
        {
            RestartButton.gameObject.SetActive(false);
        }
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
		camera1.gameObject.SetActive (false);
		MovementPad.gameObject.SetActive (false);
        music = PlayerPrefs.GetInt("music", 0);
        // A stored 0 means sound on; any other value mutes all audio.
        if (music == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }

		MissionObjectivesLeft = PlayerPrefs.GetInt ("ObjectivesLeft", 0);
		CF.gameObject.SetActive (false);
		// A positive saved objective count makes completion wait for both this counter and
		// EnemiesLeft to reach zero.
		if (MissionObjectivesLeft > 0) {			
			ObjectiveMission = true;				
		}
		if (!CameraMov.IsSurvival) {
			// Falls back to 5 enemies and mission 1 when nothing is saved.
			EnemiesLeft = PlayerPrefs.GetInt ("EnemiesLeft", 5);
			MissionNo = PlayerPrefs.GetInt ("MissionNo", 1);
			if (MissionNo == 5) {	
				Invoke ("TimerEffect", 1f);		
			}
			// Only the index that matches MissionNo is set up; a MissionNo outside
			// 1..Mission.Length sets up nothing and leaves MissionStart unchanged.
			for (int i = 0; i < Mission.Length; i++) {	
				if (MissionNo == i + 1) {
					MissionStart = true;
					Mission [MissionNo - 1].gameObject.SetActive (true);
					switch (MissionNo) {
					// Intro camera with an invulnerable player and no crosshair; the player is
					// placed at 15 s and RemoveCam hands control over at 18 s.
					case 1:						
						camera1.gameObject.SetActive (true);
						FPS.GetComponent<FPSPlayer> ().invulnerable = true;
						FPS.GetComponent<FPSPlayer> ().crosshairEnabled = false;
						Invoke ("RemoveCam", 18f);
						Invoke ("PlayerActivation", 15f);
						break;
					case 2:
						MovementPad.gameObject.SetActive (true);
						Invoke ("PlayerActivation", 0f);
						break;
					case 3:
						MovementPad.gameObject.SetActive (true);
						Invoke ("PlayerActivation", 0f);
                        Debug.Log("bre");
						break;
					case 4:
						MovementPad.gameObject.SetActive (true);
						Invoke ("PlayerActivation", 0f);
                            break;
					case 5:
						timer.gameObject.SetActive (true);
						MovementPad.gameObject.SetActive (false);
						RunButton.gameObject.SetActive (false);
						Invoke ("PlayerActivation", 0f);
						break;
					case 6:
						MovementPad.gameObject.SetActive (true);
						SwapButton.gameObject.SetActive (false);

						// Mission 6 gives the player Guns[8] with 60 rounds and makes weapon 10
						// the first selected weapon.
						Guns [8].GetComponent<WeaponBehavior> ().haveWeapon = true;
						Guns [8].GetComponent<WeaponBehavior> ().ammo = 60;
						PlayerWeapons.GetComponent<PlayerWeapons> ().firstWeapon = 10;
						StartCoroutine (PlayerWeapons.GetComponent<PlayerWeapons> ().SelectWeapon (10, false, false));
						Invoke ("PlayerActivation", 0f);
						break;
					case 7:
						Invoke ("PlayerActivation", 0f);
						RunButton.gameObject.SetActive (false);
						break;
					case 8:
						light.gameObject.SetActive (false);
						SwapButton.gameObject.SetActive (false);
						MovementPad.gameObject.SetActive (true);
						Guns [7].GetComponent<WeaponBehavior> ().haveWeapon = true;
						PlayerWeapons.GetComponent<PlayerWeapons> ().firstWeapon = 14;
						StartCoroutine (PlayerWeapons.GetComponent<PlayerWeapons> ().SelectWeapon (14, false, false));
						Invoke ("PlayerActivation", 0f);
                            break;
					case 9:
						light.gameObject.SetActive (true);
						MovementPad.gameObject.SetActive (true);							
						Invoke ("PlayerActivation", 0f);
						break;
					case 10:
						MovementPad.gameObject.SetActive (true);
						Invoke ("PlayerActivation", 0f);
						break;
					}

				}
			}
		} else {		
			// Survival wave: the enemy count defaults to 2 and MissionCompleted raises it by 2
			// after each cleared wave.
			CF.gameObject.SetActive (true);	
			light.gameObject.SetActive (true);
			EnemiesLeft = PlayerPrefs.GetInt ("SurvivalEnemies", 2);
			MissionStart = true;
		}
    }

	// Update is called once per frame
	void Update () {
		// The grenade icon is only ever switched on here.
		if (HaveGrenade) {
			GrenadeIcon.gameObject.SetActive (true);
		}
		if (MissionNo == 5) {
			// With secondsPerMinute at 60 this splits the countdown into minutes and seconds:
			// 75 shows "1:15" and 60 shows "1:0".
			TimerText.text = "" + (seconds / secondsPerMinute) + ":" + (seconds % secondsPerMinute);	// converts seconds to minutes and seconds
		}
		// Once the countdown reaches 0, this flags game over, and the MissionStart block below
		// handles it.
		if (seconds == 0 && MissionNo == 5) {			
			GameOver = true;
		}
		// Clearing the flag at once shows the text only once per headshot; it is hidden 0.5 s
		// later.
		if (HeadShotToggle) {		// Effect shows for headshots.
			HeadShotText.gameObject.SetActive (true);
			HeadShotToggle = false;
			Invoke ("RemoveHeadShot", 0.5f);
		}
		 health = FPS.GetComponentInChildren<FPSPlayer> ().hitPoints;
		float hitPoints = FPS.GetComponent<FPSPlayer> ().hitPoints;
		// Treats 100 as full health: 45.7 hit points give a fill of 0.457 and the text "45".
		healthimage.fillAmount = hitPoints / 100f;
		HealthText.text = Mathf.Floor(hitPoints).ToString();
	 	EnemiesLeftText.text =  ""+ EnemiesLeft;

		// Each branch clears MissionStart, so completion or failure is handled only once per run.
		if (MissionStart) {				
			if ((EnemiesLeft == 0) && (MissionObjectivesLeft == 0)) {		// if mission has been completed
				Invoke ("SavePrefs", 0f);
				MissionDone = true;
				MissionStart = false;
				// The completion panel and rewards appear one second after the last enemy or
				// objective is cleared.
				Invoke ("MissionCompleted", 1f);
			}
			if (GameOver) {
				if (!CameraMov.IsSurvival) {
					Invoke("SavePrefs",0f);
					// Hides the failed mission's objects before the fail panel appears.
					Mission [MissionNo - 1].gameObject.SetActive (false);
					MissionStart = false;
					MissionFailed ();
				} else {
					MissionStart = false;
					MissionFailed ();
				}
			}
		}
	}
	void MissionFailed()		// for vidoes and interstital ads on mission fail.
	{
        // Range with ints excludes the maximum, so r is 0..9 and Unity Ads are tried 1 time in 10;
        // otherwise, or when Unity Ads are not ready, the AdMob interstitial is shown instead.
        int r = UnityEngine.Random.Range(0, 10);
        if (r == 5)
        {
            if (Advertisement.isInitialized && Advertisement.IsReady())
            {
                Advertisement.Show();
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            }
            else
            {
                showads();
            }
        }
        else
        {
            showads();
        }

        MissionFailedPanel.gameObject.SetActive (true);
        
    }
    void MissionCompleted()			// for vidoes, interstital ads  and rewarding prizes on mission completed .
    {
        // r is 0..7, so Unity Ads are tried 1 time in 8.
        int r = UnityEngine.Random.Range(0, 8);
        if (r== 0)
		{
            if (Advertisement.isInitialized && Advertisement.IsReady())
            {
                Advertisement.Show();
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            }
            else
            {
                showads();
            }
        }
        else
        {
            showads();
        }

                // Adds the saved RewardAmount to the coin balance in both modes; survival gets 500
                // more below.
                PlayerPrefs.SetInt(Inventory.CoinsCountKey, PlayerPrefs.GetInt(Inventory.CoinsCountKey, 0) + PlayerPrefs.GetInt("RewardAmount", 0));
		MissionCompletedPanel.gameObject.SetActive (true);
		if (!CameraMov.IsSurvival) {
			int noofmissions = PlayerPrefs.GetInt ("NoOfMissionsUnlocked", 1);
			// Unlocks a mission only when the player clears the highest one unlocked: replaying
			// mission 2 with 4 unlocked leaves the count at 4.
			if (MissionNo == noofmissions) {
				PlayerPrefs.SetInt ("NoOfMissionsUnlocked", MissionNo + 1);

			}
		} else {			
			PlayerPrefs.SetInt (Inventory.CoinsCountKey, PlayerPrefs.GetInt (Inventory.CoinsCountKey, 0) + 500);	// give 500 coins and two additional enemies after completion of every survival wave
			PlayerPrefs.SetInt ("SurvivalEnemies", PlayerPrefs.GetInt ("SurvivalEnemies", 2) + 2);
		}
    }
	IEnumerator AsynchronousLoad (int sceneIndex)		// coroutine to load levels with loading screen.
	{
		LoadingScreen.gameObject.SetActive (true);
		AsyncOperation ao = SceneManager.LoadSceneAsync (sceneIndex);

		while (!ao.isDone) {
			// [0, 0.9] > [0, 1]
			float progress = Mathf.Clamp01 (ao.progress / 0.9f);
			Debug.Log ("Loading progress: " + (progress * 100) + "%");

			// Loading bar
			loadingslider.value = progress;
			LoadingText.text = "" + (Mathf.RoundToInt (progress * 100) + "%");

			yield return null;
		}

	}
    public void Pause()
    {
        PausePanel.gameObject.SetActive(true);
        // A time scale of 0 also stops Invoke timers, so Refill and the mission-5 countdown halt
        // while paused.
        Time.timeScale = 0;     // when user pauses the game.
    }
    public void Resume()
    {
		Invoke ("SavePrefs", 0f);
        Time.timeScale = 1;
    }
   
    public void Home()
    {
		Invoke ("SavePrefs", 0f);
        Time.timeScale = 1;
		GameOver = false;
		MissionDone = false;
		MissionStart = false;
		StartCoroutine (AsynchronousLoad (0));		// home screen is index 0 in build setting
    }
	void SavePrefs()		// for continue after current mission.
	{
		// Mission 1 saves nothing. Other missions store the ammo of Guns 0-5 under indexed weapon
		// keys and the ammo of Guns[6] as the grenade count.
		if (MissionNo != 1) {
			PlayerPrefs.SetInt (Inventory.Part1WeaponKeys [0] + 1, Guns [0].GetComponent<WeaponBehavior> ().ammo);
			PlayerPrefs.SetInt (Inventory.Part1WeaponKeys [1] + 2, Guns [1].GetComponent<WeaponBehavior> ().ammo);
			PlayerPrefs.SetInt (Inventory.Part1WeaponKeys [2] + 3, Guns [2].GetComponent<WeaponBehavior> ().ammo);
			PlayerPrefs.SetInt (Inventory.Part1WeaponKeys [3] + 4, Guns [3].GetComponent<WeaponBehavior> ().ammo);
			PlayerPrefs.SetInt (Inventory.Part1WeaponKeys [4] + 5, Guns [4].GetComponent<WeaponBehavior> ().ammo);
			PlayerPrefs.SetInt (Inventory.Part1WeaponKeys [5] + 6, Guns [5].GetComponent<WeaponBehavior> ().ammo);
			PlayerPrefs.SetInt ("GernadesCount", Guns [6].GetComponent<WeaponBehavior> ().ammo);
		}
	}
    public void Restart()
    {
		Invoke ("SavePrefs", 0f);
        Time.timeScale = 1;
		GameOver = false;
		MissionDone = false;
		// Reloads the current scene by its build index.
		StartCoroutine (AsynchronousLoad (Application.loadedLevel));
       
    }
	/// <summary>
	/// Calls itself once a second until seconds reaches 0; from 60 that takes about 60 seconds,
	/// after which Update sets GameOver.
	/// </summary>
	void TimerEffect()		// countdown for the 5th Mission.
	{
		Debug.Log (seconds);
		seconds--;
		if (seconds > 0) {
			Invoke ("TimerEffect", 1f);
		}
	}
    public void Quit()
    {
        // r is 0..4, so Unity Ads are tried 1 time in 5 before quitting.
        int r = UnityEngine.Random.Range(0, 5);
        if (r == 0)
        {
            if (Advertisement.isInitialized && Advertisement.IsReady())
            {
                Advertisement.Show();
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            }
            else
            {
                showads();
            }
        }
        else
        {
            showads();
        }
		// Saves ammo before the application closes.
		SavePrefs ();
        Application.Quit();
    }

    public void NextMission()
    {
        if (!CameraMov.IsSurvival)
        {
            CameraMov.IsStory = true;
            PlayerPrefs.SetInt("NextLevel", 0);
            PlayerPrefs.SetInt("MissionNo", MissionNo + 1);
			StartCoroutine(AsynchronousLoad(0));
        }
        else
        {
            // Survival restarts the same scene, and SurvivalEnemies already holds the larger wave
            // size.
            Time.timeScale = 1;
			GameOver = false;
			MissionDone = false;
			StartCoroutine (AsynchronousLoad(Application.loadedLevel));
        }
    }
	void RemoveHeadShot()
	{
		HeadShotText.gameObject.SetActive (false);
	}
    void RemoveCam()		// first mission removes camera and activates tutorials 
    {
        FPS.GetComponent<FPSPlayer>().crosshairEnabled = true;
        CF.gameObject.SetActive(true);
        camera1.gameObject.SetActive(false);
        IsTutorial = true;
        TutorialHolder.gameObject.SetActive(true);
    }
	void PlayerActivation()
	{		
		// PlayerPos needs one spawn point per mission, indexed by MissionNo-1; mission 1 leaves CF
		// off because RemoveCam turns it on later.
		if (MissionNo == 1) {
			FPS.transform.position = PlayerPos[MissionNo - 1].transform.position;
			FPS.transform.rotation = PlayerPos[MissionNo - 1].transform.rotation;
		} else {
			CF.gameObject.SetActive(true);
			FPS.transform.position = PlayerPos [MissionNo - 1].transform.position;
			FPS.transform.rotation = PlayerPos [MissionNo - 1].transform.rotation;
		}

	}
    void RefillAmmo()
    {
        RefillAmmoPanel.SetActive(true);
    }
    /// <summary>
    /// Freezes the game behind the out-of-ammo panel; SwitchingWeapon or yes restores the time
    /// scale.
    /// </summary>
    void OutAmmo()
    {
        Time.timeScale = 0;
        OutOfAmmoPanel.gameObject.SetActive(true);
        Invoke("SavePrefs", 0f);
    }

    public void SwitchingWeapon()
    {
        IsRefill = false;
        Time.timeScale = 1;
        // Skips the last two entries of Wm.Weapons and picks the first weapon that is bought,
        // owned and loaded. For i = 0 it stores WeaponEquip 1 and selects weapon 2. If none
        // qualifies, time resumes with no switch.
        for (int i = 0; i < Wm.Weapons.Length-2; i++)
        {
            if (PlayerPrefs.GetInt("WeaponBought"+(i+1),0)==1 && Wm.Weapons[i].GetComponent<WeaponBehavior>().haveWeapon && Wm.Weapons[i].GetComponent<WeaponBehavior>().ammo>0)
            {
                Debug.Log("Heelo i am ammo");
                PlayerPrefs.SetInt("WeaponEquip", (i + 1));
                StartCoroutine(Wm.FPSPlayerWeapons.GetComponent<PlayerWeapons>().SelectWeapon(PlayerPrefs.GetInt("WeaponEquip",1) + 1, false, false));
                break;
            }
        }
    }

    void showads()
    {
        // Shows the loaded interstitial and then requests the next one.
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    /// <summary>
    /// Only resumes time and leaves the panels as they are.
    /// </summary>
    public void yes()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// This reschedules itself every 5 seconds for the life of the scene. Setting
    /// outAmmoScheduled means OutAmmo is scheduled at most once per load.
    /// </summary>
    public void Refill()
    {
        // Rescheduling first keeps the poll running every 5 seconds whether or not ammo handling
        // fires below.
        Invoke("Refill", 5f);
        if (IsRefill && !outAmmoScheduled)
        {
            if (!CameraMov.IsSurvival && PlayerPrefs.GetInt("MissionNo", 1) != 1)
            {
                Invoke("OutAmmo", 5f);
                outAmmoScheduled = true;
            }
            else
            {
                Invoke("OutAmmo", 5f);
                outAmmoScheduled = true;
            }
        }
    }
}
