/*
 * Drives the main menu: it switches between the mode-selection panel and the weapon menu, toggles
 * global sound, and unlocks survival mode for coins. The sound flag, coin balance and survival
 * unlock are all kept in PlayerPrefs, so they persist between sessions. BuyCheck is the entry
 * point: it shows the purchase panel until survival is unlocked, then opens the weapon menu
 * through BuySurvivalMode. The static IsSurvival flag set here is read by SurvivalManager when the
 * next scene starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class CameraMov : MonoBehaviour {

	public GameObject ModePanel;
	public GameObject buypanel;
	public GameObject Menu;
	public GameObject TopMenu;
	public GameObject backtomenu;
	public GameObject WeaponProperties;
	public GameObject MainWeapons;
	public GameObject WeaponsMenu;
	public GameObject NotEnoughCoins;
	public int SurvivalModePrice;
	
	public static bool IsStory=false;
	int music;
	
	void Start()
	{
		// With IsStory set, the mode panel is skipped and the weapon menu opens straight away.
		if (IsStory)
		{
			Menu.gameObject.SetActive(false);
			WeaponsMenu.gameObject.SetActive(true);
			MainWeapons.gameObject.SetActive(true);
			TopMenu.gameObject.SetActive(true);
			WeaponProperties.gameObject.SetActive(true);
			backtomenu.gameObject.SetActive(true);
			ModePanel.gameObject.SetActive(false);
		}
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}
	}
	
	public void Rateus(string link)
	{
		Application.OpenURL (link);
	}
	
	
	// Update is called once per frame
	void Update () {
	}
	
	public GameObject SoundOn;
	public GameObject SoundOff;
	
	public void ToggleSound(){
		
		// A stored value of 0 means sound is on, so this call mutes and stores 1; the next call
		// reverses it.
		music=PlayerPrefs.GetInt("music",0);
		
		if(music==0){
			
			AudioListener.volume=0;
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
			PlayerPrefs.SetInt("music",1);
		}
		else{
			AudioListener.volume=1;
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
			PlayerPrefs.SetInt("music",0);
		}
	}
	
	public static int Survival;
	public static bool  IsSurvival;
	
	public void BuyCheck(){
		
		if(PlayerPrefs.GetInt("Survival",0)!=1){
			
			buypanel.gameObject.SetActive(true);
		
		}
		else
		{
			BuySurvivalMode();
		
		}
	}
	
	public void BuySurvivalMode(){
		
		// Pays only when locked and affordable, e.g. price 1000 with 1500 coins leaves 500 and
		// unlocks the mode permanently.
		if(PlayerPrefs.GetInt("Survival",0)!=1 && PlayerPrefs.GetInt("CoinsCount",0)>=SurvivalModePrice){
			
			IsSurvival=true;
			
			
			
			PlayerPrefs.SetInt("Survival",1);
			PlayerPrefs.SetInt("CoinsCount",PlayerPrefs.GetInt("CoinsCount",0)-SurvivalModePrice);
			
			ModePanel.gameObject.SetActive(false);
			Menu.gameObject.SetActive(false);
			WeaponsMenu.gameObject.SetActive(true);
			MainWeapons.gameObject.SetActive(true);
			TopMenu.gameObject.SetActive(true);
			WeaponProperties.gameObject.SetActive(true);
			backtomenu.gameObject.SetActive(true);
			
		}
		else if(PlayerPrefs.GetInt("Survival",0)==1){
			
			IsSurvival=true;
			
			Menu.gameObject.SetActive(false);
			WeaponsMenu.gameObject.SetActive(true);
			MainWeapons.gameObject.SetActive(true);
			TopMenu.gameObject.SetActive(true);
			WeaponProperties.gameObject.SetActive(true);
			backtomenu.gameObject.SetActive(true);
			ModePanel.gameObject.SetActive(false);
			
		}
		else
		{
			// Locked and too few coins, so survival is cleared and the warning is shown.
			IsSurvival=false;
			NotEnoughCoins.gameObject.SetActive(true);
			
		}
		
	}
	
	
	
	public void SurvivalNo(){
		
		IsSurvival=false;
		
	}
	
	public void SurvivalYes(){
		
		IsSurvival=true;
		
	}
	
}
