/*
 * Runs a shop screen that sells weapons, weapon part upgrades and consumable items for coins, and
 * keeps the balance, ownership flags and every weapon stat in PlayerPrefs. Start marks weapon 1 as
 * owned and shows the equipped weapon's panel. Update then re-reads the coin balance and the
 * selected weapon's five stats from PlayerPrefs every frame and pushes them to sliders and texts.
 * The handlers share state in a set order: SelectWeapon sets the static WeaponId,
 * SelectedWeaponPartForUpgrade sets the part and PartPrice from it, and UpgradeWeapon charges that
 * PartPrice and adds per-weapon factors to the stats. Because Update reloads the balance each
 * frame, every spend or grant writes it back at once; the class also pays coins after a finished
 * rewarded ad and loads the survival or mission scene behind a progress bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;


/// <summary>
/// Persistent values live only in PlayerPrefs; the fields below hold working copies that Update
/// refreshes every frame.
/// </summary>
public class Inventory : MonoBehaviour {

	/// <summary>
	/// 1-based id of the weapon in view. It is static, so it keeps its value across instances and
	/// scene loads. It indexes per-weapon arrays as WeaponId - 1 and is appended to PlayerPrefs
	/// keys.
	/// </summary>
	public static int WeaponId=1;
	/// <summary>
	/// Prefix for ownership flags; the id is appended, so weapon 3 uses "WeaponBought3", where 1
	/// means owned and an absent key reads as 0.
	/// </summary>
	public static string WeaponBoughtKey="WeaponBought";
	public static string  CoinsCountKey="CoinsCount";
  public GameObject MissionsButton;
    public GameObject  SurvivalButton;
    public GameObject LoadingScreen;
    public Slider loadingslider;
    public Text LoadingText;
	/// <summary>
	/// Copy of the stored balance that Update overwrites from CoinsCountKey each frame, so any
	/// change not written back to PlayerPrefs is lost on the next frame.
	/// </summary>
	public static int CoinsCount;

	/// <summary>
	/// Indexed as WeaponId - 2 because weapon 1 has no entry: weapon 2 uses element 0 and weapon 6
	/// uses element 4.
	/// </summary>
	[Tooltip("Weapons Prices Not Including Price For First Weapon")]
	public int[]WeaponPrices;
	/// <summary>
	/// Last chosen upgrade part, 1 to 5; SelectWeapon passes it back in to reprice that part for a
	/// new weapon.
	/// </summary>
	int WeaponPartId=1;


	/// <summary>
	/// Indexed as ItemId - 1.
	/// </summary>
	[Tooltip("Items Prices")]
	public int[]ItemPrices;


	public Button WeaponBuyButton;
	public Button WeaponUpgradeButton;
	public Button ItemBuyButton;
	public Button UpgradeBuyButton;

  
  /// <summary>
  /// Price of the chosen part for the weapon in view. SelectedWeaponPartForUpgrade sets it, Update
  /// displays it and UpgradeWeapon charges it. A purchase does not change it, so repeated upgrades
  /// cost the same until a part or weapon is selected again.
  /// </summary>
  int PartPrice;

			/// <summary>
			/// Per-weapon panels indexed by id - 1; SelectWeapon leaves exactly one of them active.
			/// </summary>
			[Tooltip("Weapons Like pistol")]
			public GameObject[] WeaponsUI;
			/// <summary>
			/// Indexed by WeaponId - 1; each element needs a WeaponBehavior component, whose fields
			/// supply the stat defaults before any upgrade is stored.
			/// </summary>
			[Tooltip("")]
			public GameObject[] Weapons;
			/// <summary>
			/// Only the first element is used here, by Items.
			/// </summary>
			[Tooltip("Items like Gernades")]
			public GameObject[] Item;

	/// <summary>
	/// 1-based selected item; BuyItem treats 1 as grenades and 2 as the FAK count.
	/// </summary>
	int ItemId=1;
	/// <summary>
	/// Equipped weapon id, read from PlayerPrefs in Start with 1 as the default.
	/// </summary>
	int WeaponEquip=1;

	/// <summary>
	/// Static key stems indexed by WeaponId - 1; Update and UpgradeWeapon append the id, so weapon
	/// 2's ammo is stored under "Weapon2Part12".
	/// </summary>
	public static string[] Part1WeaponKeys; //Ammo
	public static string[] Part2WeaponKeys; //BulletPerClip
	public static string[] Part3WeaponKeys; //Damage
	public static string[] Part4WeaponKeys; //Range
	public static string[] Part5WeaponKeys; //FireRate

  public Text UpgradePriceText;
	public Text WeaponBuyPriceText;
	public Text ItemPriceText;
	public Text TotalCoinsCountText;

	/// <summary>
	/// When set, Start fills the static key arrays. Because they are static, one instance with this
	/// flag is enough, but Update indexes them every frame and throws if no instance has filled
	/// them.
	/// </summary>
	public bool InitializeKeys;

    //Factors To Upgrade Parts
	public int[]AmmoUpgradeFactor;
	/// <summary>
	/// Each factor array is indexed by WeaponId - 1 and added once per paid upgrade; range and fire
	/// rate are floats because they are stored with SetFloat.
	/// </summary>
	public int[]DamageUpgradeFactor;
	public int[]BulletsClipUpgradeFactor;
	public float[]RangeUpgradeFactor;
	public float[]FireRateUpgradeFactor;




	////////Prices For Upgrade/////////////////
	public int[]StockUpgradePrice;
	/// <summary>
	/// Indexed by WeaponId - 1 and chosen by part number: 1 stock, 2 ammo, 3 muzzle, 4 scope, 5
	/// clip.
	/// </summary>
	public int[]AmmoUpgradePrice;
	public int[]MuzzleUpgradePrice;
	public int[]ScopeUpgradePrice;
	public int[]ClipUpgradePrice;

    /// <summary>
    /// Update sets these every frame; BulletsSlider shows Ammo and ClipSlider shows BulletsPerClip.
    /// </summary>
    public Slider DmgSlider;
	public Slider BulletsSlider;
	public Slider RangeSlider;
	public Slider ClipSlider;
	public Slider FRateSlider;

	/// <summary>
	/// Stats of the weapon in view as Update last read them; UpgradeWeapon adds to these copies and
	/// saves the results.
	/// </summary>
	int Damage;
	int Ammo;
	int BulletsPerClip;
	float Range;
	float FireRate;

	/// <summary>
	/// Panel shown when a weapon, upgrade or item purchase is refused; nothing in this class hides
	/// it again.
	/// </summary>
	public GameObject NotEnoughCoins;


    
	// Use this for initialization
	void Start ()
	{

        // Initialization is attempted only where the ads SDK reports support; ShowUnityAd also
        // checks isInitialized before showing anything.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

            
        }
		// Weapon 1 is free. Its flag is set on every start, so SelectWeapon(1) takes the owned
		// branch and never reaches the WeaponPrices[WeaponId - 2] lookup.
		PlayerPrefs.SetInt(WeaponBoughtKey+1, 1);
       

        // Each array lists six weapons, so ids 1 to 6 are the only ones with keys.
        if (InitializeKeys)
		{
			Part1WeaponKeys = new string[]{"Weapon1Part1","Weapon2Part1","Weapon3Part1","Weapon4Part1","Weapon5Part1","Weapon6Part1"};

			Part2WeaponKeys = new string[]{"Weapon1Part2","Weapon2Part2","Weapon3Part2","Weapon4Part2","Weapon5Part2","Weapon6Part2"};

			Part3WeaponKeys = new string[]{"Weapon1Part3","Weapon2Part3","Weapon3Part3","Weapon4Part3","Weapon5Part3","Weapon6Part3"};

			Part4WeaponKeys = new string[]{"Weapon1Part4","Weapon2Part4","Weapon3Part4","Weapon4Part4","Weapon5Part4","Weapon6Part4"};

			Part5WeaponKeys = new string[]{"Weapon1Part5","Weapon2Part5","Weapon3Part5","Weapon4Part5","Weapon5Part5","Weapon6Part5"};
			
		}

		// Falls back to weapon 1 when the key is absent; BuyWeapon writes this key on each
		// successful purchase.
		WeaponEquip = PlayerPrefs.GetInt ("WeaponEquip", 1);
		// Shows the equipped weapon's panel without touching WeaponId, which keeps its static
		// value (1 on first load).
		WeaponsUI [WeaponEquip - 1].gameObject.SetActive (true);

	}


	void Update(){
        // Exactly one of the two mode buttons is active each frame, driven by the static flag that
        // survivalMode and missionMode set.
        if (CameraMov.IsSurvival)
        {
            MissionsButton.gameObject.SetActive(false);
            SurvivalButton.gameObject.SetActive(true);
        }
        else
        {
            MissionsButton.gameObject.SetActive(true);
            SurvivalButton.gameObject.SetActive(false);
        }
        // Key is stem plus id; the default comes from the weapon's WeaponBehavior, so an
        // unupgraded weapon shows its own base values. For weapon 4 the damage key below is
        // "Weapon4Part34".
        Ammo = PlayerPrefs.GetInt (Part1WeaponKeys [WeaponId - 1] + WeaponId, Weapons [WeaponId - 1].GetComponent<WeaponBehavior> ().ammo);
		BulletsPerClip = PlayerPrefs.GetInt (Part2WeaponKeys [WeaponId - 1] + WeaponId, Weapons [WeaponId - 1].GetComponent<WeaponBehavior> ().bulletsPerClip);
		Damage = PlayerPrefs.GetInt (Part3WeaponKeys [WeaponId - 1] + WeaponId, Weapons [WeaponId - 1].GetComponent<WeaponBehavior> ().damage);
		Range = PlayerPrefs.GetFloat (Part4WeaponKeys [WeaponId - 1] + WeaponId, Weapons [WeaponId - 1].GetComponent<WeaponBehavior> ().range);
		FireRate = PlayerPrefs.GetFloat (Part5WeaponKeys [WeaponId - 1] + WeaponId, Weapons [WeaponId - 1].GetComponent<WeaponBehavior> ().fireRate);

        // Sliders follow the stored stats, so an upgrade appears on the frame after UpgradeWeapon
        // saves it.
        BulletsSlider.value= Ammo;
        ClipSlider.value = BulletsPerClip ;
        DmgSlider.value = Damage;
        RangeSlider.value = Range;
        FRateSlider.value = FireRate;

		// Reloading here makes the stored balance the source of truth, so a grant written by
		// AdCallbackHandler shows by the next frame.
		CoinsCount = PlayerPrefs.GetInt (CoinsCountKey, 0);
		TotalCoinsCountText.text = "" + CoinsCount;
        // Shows 0 until a part has been selected, since PartPrice starts at 0.
        UpgradePriceText.text = "" + PartPrice;
	}



	/// <summary>
	/// Switches the shop to another weapon: it shows only that weapon's panel and offers Buy or
	/// Upgrade by its ownership flag. It does not change the equipped weapon; only BuyWeapon writes
	/// that.
	/// </summary>
	public void SelectWeapon(int WeaponSelected){
		
		WeaponId = WeaponSelected;
		
		// All panels are hidden first so only the chosen one stays visible.
		for(int i=0;i<WeaponsUI.Length;i++){

			WeaponsUI[i].gameObject.SetActive(false);

		}

		WeaponsUI [WeaponSelected - 1].gameObject.SetActive (true);
      

        // GetInt returns 0 for a weapon never bought, so only a stored 1 counts as owned.
        if (PlayerPrefs.GetInt(WeaponBoughtKey+WeaponSelected).Equals(1))
        {
            WeaponBuyButton.gameObject.SetActive(false);
            WeaponUpgradeButton.gameObject.SetActive(true);

        }

        else{
        // Price index is id - 2: selecting weapon 4 shows WeaponPrices[2].
        WeaponBuyPriceText.text = "" + WeaponPrices[WeaponId -2];
        
        WeaponBuyButton.gameObject.SetActive(true);
        WeaponUpgradeButton.gameObject.SetActive(false);
      }
        // A part's price shown from the last weapon follows the new one.
        if (UpgradeBuyButton.gameObject.activeSelf)
            SelectedWeaponPartForUpgrade (WeaponPartId);

	}

	/// <summary>
	/// Buys the weapon in view at WeaponPrices[WeaponId - 2]. On success it marks the weapon owned,
	/// equips it and saves the balance, then swaps to the upgrade button.
	/// </summary>
	public void BuyWeapon(){
		
		// Logging runs only when an analytics instance exists. It happens before the coin check,
		// so refused attempts are logged too.
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen("weapon bought "+WeaponId);

		// Example: 1000 coins against a price of 600 leaves 400, which is stored at once so
		// Update's reload keeps it.
		if (CoinsCount >= WeaponPrices[WeaponId - 2])
		{
			CoinsCount -= WeaponPrices[WeaponId - 2];
			PlayerPrefs.SetInt(WeaponBoughtKey + WeaponId, 1);
			// The equipped id written here is what Start reads on the next load of this scene.
			PlayerPrefs.SetInt("WeaponEquip", WeaponId);
			PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
			WeaponBuyButton.gameObject.SetActive(false);
			WeaponUpgradeButton.gameObject.SetActive(true);
		}
		else
		{
			// Nothing is charged or stored when the balance is short.
			NotEnoughCoins.gameObject.SetActive(true);
		}

	}




	/// <summary>
	/// Records the part to upgrade, looks up its price for the weapon in view, and then reveals the
	/// upgrade buy button.
	/// </summary>
	public void SelectedWeaponPartForUpgrade(int WeaponPartSelected){

		WeaponPartId = WeaponPartSelected;


        
        // Outer switch picks the price array by part; a part id outside 1 to 5 leaves PartPrice as
        // it was.
        switch (WeaponPartId)
        {

            case 1:
               
               // Every inner case runs the same lookup, and a WeaponId outside 1 to 6 leaves
               // PartPrice unchanged. The key is the weapon's Part1WeaponKeys stem with no id
               // appended, so it is a separate entry from the ammo stat key. The array value is
               // the result when that key is absent.
               switch(WeaponId){

                    case 1:
                        PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],StockUpgradePrice[WeaponId-1]);
                    break;

                    case 2:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],StockUpgradePrice[WeaponId-1]);
                    break;

                    case 3:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],StockUpgradePrice[WeaponId-1]);
                    break;

                    case 4:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],StockUpgradePrice[WeaponId-1]);
                    break;

                    case 5:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],StockUpgradePrice[WeaponId-1]);
                    break;

                    case 6:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],StockUpgradePrice[WeaponId-1]);
                    break;


                }
            break;

             // Part 2 prices fall back to AmmoUpgradePrice.
             case 2:
		           
		             switch(WeaponId){

                    case 1:
                        PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],AmmoUpgradePrice[WeaponId-1]);
                    break;

                    case 2:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],AmmoUpgradePrice[WeaponId-1]);
                    break;

                    case 3:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],AmmoUpgradePrice[WeaponId-1]);
                    break;

                    case 4:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],AmmoUpgradePrice[WeaponId-1]);
                    break;

                    case 5:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],AmmoUpgradePrice[WeaponId-1]);
                    break;

                    case 6:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],AmmoUpgradePrice[WeaponId-1]);
                    break;


                }
		            break;

		        // Part 3 prices fall back to MuzzleUpgradePrice.
		        case 3:
		             switch(WeaponId){

                    case 1:
                        PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],MuzzleUpgradePrice[WeaponId-1]);
                    break;

                    case 2:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],MuzzleUpgradePrice[WeaponId-1]);
                    break;

                    case 3:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],MuzzleUpgradePrice[WeaponId-1]);
                    break;

                    case 4:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],MuzzleUpgradePrice[WeaponId-1]);
                    break;

                    case 5:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],MuzzleUpgradePrice[WeaponId-1]);
                    break;

                    case 6:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],MuzzleUpgradePrice[WeaponId-1]);
                    break;


                }
		            break;

		    // Part 4 prices fall back to ScopeUpgradePrice.
		    case 4:
                 switch(WeaponId){

                    case 1:
                        PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ScopeUpgradePrice[WeaponId-1]);
                    break;

                    case 2:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ScopeUpgradePrice[WeaponId-1]);
                    break;

                    case 3:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ScopeUpgradePrice[WeaponId-1]);
                    break;

                    case 4:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ScopeUpgradePrice[WeaponId-1]);
                    break;

                    case 5:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ScopeUpgradePrice[WeaponId-1]);
                    break;

                    case 6:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ScopeUpgradePrice[WeaponId-1]);
                    break;


                }
		            break;

		    // Part 5 prices fall back to ClipUpgradePrice.
		    case 5:
                 switch(WeaponId){

                    case 1:
                        PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ClipUpgradePrice[WeaponId-1]);
                    break;

                    case 2:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ClipUpgradePrice[WeaponId-1]);
                    break;

                    case 3:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ClipUpgradePrice[WeaponId-1]);
                    break;

                    case 4:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ClipUpgradePrice[WeaponId-1]);
                    break;

                    case 5:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ClipUpgradePrice[WeaponId-1]);
                    break;

                    case 6:
                           PartPrice = PlayerPrefs.GetInt(Part1WeaponKeys[WeaponId-1],ClipUpgradePrice[WeaponId-1]);
                    break;


                }
		            break;

		}

		// The button stays active once any part is chosen, and that is the condition SelectWeapon
		// checks before repricing.
		UpgradeBuyButton.gameObject.SetActive (true);

	}




	/// <summary>
	/// Charges PartPrice and raises the stats tied to WeaponPartId for the weapon in view. Parts 1
	/// and 3 add damage, part 2 adds damage and ammo, part 4 adds range, and part 5 adds fire rate
	/// and bullets per clip.
	/// </summary>
	public void UpgradeWeapon(){
        if (CoinsCount >= PartPrice)
        {
            if (GoogleAnalytics.instance)
                GoogleAnalytics.instance.LogScreen("weapon part " + WeaponPartId + "\n weapon no" + WeaponId + " upgraded");

            switch (WeaponPartId)
            {
                // Example for part 1 on weapon 2: 500 coins, PartPrice 150 and
                // DamageUpgradeFactor[1] = 5 turn a stored damage of 20 into 25 under
                // "Weapon2Part32" and leave 350 coins.
                case 1:

                    switch (WeaponId)
                    {

                        case 1:
                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                // Balance is saved before the stat so that Update's next reload
                                // keeps the deduction.
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);

                                Debug.Log(Damage);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);
                            }


                            break;

                        case 2:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Debug.Log(Damage);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);


                            }


                            break;

                        case 3:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Debug.Log(Damage);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);


                            }


                            break;

                        case 4:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Debug.Log(Damage);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);


                            }


                            break;

                        case 5:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Debug.Log(Damage);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);


                            }


                            break;

                        case 6:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);

                                Debug.Log(Damage);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);
                            }

                            break;


                    }

                    break;

                // Part 2 raises two stats in one purchase, each saved under its own id-suffixed
                // key.
                case 2:

                    switch (WeaponId)
                    {

                        case 1:
                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);
                                // Ammo goes under the Part1 stem plus id, the same key Update
                                // reads for the ammo slider.
                                Ammo += AmmoUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part1WeaponKeys[WeaponId - 1] + WeaponId, Ammo);


                            }
                            break;

                        case 2:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);
                                Ammo += AmmoUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part1WeaponKeys[WeaponId - 1] + WeaponId, Ammo);


                            }

                            break;

                        case 3:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);
                                Ammo += AmmoUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part1WeaponKeys[WeaponId - 1] + WeaponId, Ammo);

                            }

                            break;

                        case 4:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);
                                Ammo += AmmoUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part1WeaponKeys[WeaponId - 1] + WeaponId, Ammo);

                            }

                            break;

                        case 5:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);
                                Ammo += AmmoUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part1WeaponKeys[WeaponId - 1] + WeaponId, Ammo);

                            }

                            break;

                        case 6:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);
                                Ammo += AmmoUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part1WeaponKeys[WeaponId - 1] + WeaponId, Ammo);

                            }


                            break;


                    }


                    break;

                // Part 3 gives the same damage increase as part 1 and touches no other stat.
                case 3:

                    switch (WeaponId)
                    {

                        case 1:
                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);



                            }
                            break;

                        case 2:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);



                            }

                            break;

                        case 3:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);



                            }

                            break;

                        case 4:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);



                            }

                            break;

                        case 5:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);



                            }

                            break;

                        case 6:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Damage += DamageUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part3WeaponKeys[WeaponId - 1] + WeaponId, Damage);



                            }


                            break;


                    }


                    break;

                // Range is a float stat, so it is saved with SetFloat to match the GetFloat read
                // in Update.
                case 4:

                    switch (WeaponId)
                    {

                        case 1:
                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Range += RangeUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part4WeaponKeys[WeaponId - 1] + WeaponId, Range);
                            }
                            break;

                        case 2:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Range += RangeUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part4WeaponKeys[WeaponId - 1] + WeaponId, Range);
                            }

                            break;

                        case 3:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Range += RangeUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part4WeaponKeys[WeaponId - 1] + WeaponId, Range);
                            }

                            break;

                        case 4:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Range += RangeUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part4WeaponKeys[WeaponId - 1] + WeaponId, Range);
                            }

                            break;

                        case 5:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Range += RangeUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part4WeaponKeys[WeaponId - 1] + WeaponId, Range);
                            }

                            break;

                        case 6:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                Range += RangeUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part4WeaponKeys[WeaponId - 1] + WeaponId, Range);
                            }


                            break;


                    }

                    break;

                // Part 5 raises fire rate and bullets per clip together for one price.
                case 5:

                    switch (WeaponId)
                    {

                        case 1:
                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                FireRate += FireRateUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part5WeaponKeys[WeaponId - 1] + WeaponId, FireRate);
                                // BulletsPerClip is saved under the Part2 stem plus id, which
                                // Update shows on ClipSlider.
                                BulletsPerClip += BulletsClipUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part2WeaponKeys[WeaponId - 1] + WeaponId, BulletsPerClip);

                            }
                            break;

                        case 2:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                FireRate += FireRateUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part5WeaponKeys[WeaponId - 1] + WeaponId, FireRate);
                                BulletsPerClip += BulletsClipUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part2WeaponKeys[WeaponId - 1] + WeaponId, BulletsPerClip);
                            }

                            break;

                        case 3:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                FireRate += FireRateUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part5WeaponKeys[WeaponId - 1] + WeaponId, FireRate);
                                BulletsPerClip += BulletsClipUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part2WeaponKeys[WeaponId - 1] + WeaponId, BulletsPerClip);
                            }

                            break;

                        case 4:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                FireRate += FireRateUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part5WeaponKeys[WeaponId - 1] + WeaponId, FireRate);
                                BulletsPerClip += BulletsClipUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part2WeaponKeys[WeaponId - 1] + WeaponId, BulletsPerClip);
                            }

                            break;

                        case 5:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                FireRate += FireRateUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part5WeaponKeys[WeaponId - 1] + WeaponId, FireRate);
                                BulletsPerClip += BulletsClipUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part2WeaponKeys[WeaponId - 1] + WeaponId, BulletsPerClip);
                            }

                            break;

                        case 6:

                            if (CoinsCount >= PartPrice)
                            {
                                CoinsCount -= PartPrice;
                                PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
                                FireRate += FireRateUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetFloat(Part5WeaponKeys[WeaponId - 1] + WeaponId, FireRate);
                                BulletsPerClip += BulletsClipUpgradeFactor[WeaponId - 1];
                                PlayerPrefs.SetInt(Part2WeaponKeys[WeaponId - 1] + WeaponId, BulletsPerClip);
                            }


                            break;


                    }

                    break;

            }
        }
        else
        {
            // Neither coins nor stats change on this path.
            NotEnoughCoins.gameObject.SetActive(true);
        }
	}

	/// <summary>
	/// Switches from weapons to items by showing the first item panel and hiding every weapon
	/// panel.
	/// </summary>
	public void Items(){

		Item [0].gameObject.SetActive (true);
		for (int i = 0; i < WeaponsUI.Length;i++) {
			WeaponsUI [i].gameObject.SetActive (false);
		}

	}



	/// <summary>
	/// Selects an item by 1-based id, shows its price from ItemPrices[id - 1] and reveals the buy
	/// button.
	/// </summary>
	public void SelectedItem(int ItemSelected){
		ItemBuyButton.gameObject.SetActive (true);
		ItemId = ItemSelected;
		ItemPriceText.text = ""+ItemPrices[ItemId-1];
		

		ItemBuyButton.gameObject.SetActive(true);

	}

	/// <summary>
	/// Buys one pack of the selected item: item 1 adds 5 to "GernadesCount" and item 2 adds 1 to
	/// "FAK". Both counts are read before the purchase and default to 0.
	/// </summary>
	public void BuyItem(){
		int gernadesCount = PlayerPrefs.GetInt ("GernadesCount", 0);
		int FAK = PlayerPrefs.GetInt ("FAK", 0);
		// Example: 300 coins and a price of 100 for item 1 leave 200 and raise a stored grenade
		// count of 2 to 7.
		if (CoinsCount >= ItemPrices [ItemId - 1]) {
			CoinsCount -= ItemPrices [ItemId - 1];
			PlayerPrefs.SetInt (CoinsCountKey, CoinsCount);

			// Only ids 1 and 2 add to a stored count.
			switch (ItemId) {
			case 1:
				if (GoogleAnalytics.instance)
					GoogleAnalytics.instance.LogScreen("grenade bought ");
				PlayerPrefs.SetInt ("GernadesCount", gernadesCount + 5);
				break;
			
			case 2:
				PlayerPrefs.SetInt ("FAK", FAK + 1);
				
			
				break;

			}

		} 
		
		else {
			NotEnoughCoins.gameObject.SetActive (true);
		}




	}

    
    /// <summary>
    /// Shows a rewarded ad for the given placement, "rewardedVideo" by default; the reward is paid
    /// later in AdCallbackHandler, not here.
    /// </summary>
    public void ShowUnityAd(string zone = "rewardedVideo")
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackHandler;
        // Nothing happens when the placement is not ready or the SDK is not initialized, so no
        // callback fires and no coins are granted.
        if (Advertisement.IsReady(zone)&& Advertisement.isInitialized)
      {
        Advertisement.Show(zone, options);
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
    }

    /// <summary>
    /// Receives the ad result from the SDK; a finished ad pays 200 coins, while skipped and failed
    /// results only log.
    /// </summary>
    void AdCallbackHandler(ShowResult optionsResult)
    {
        switch (optionsResult)
        {
            case ShowResult.Finished:
                CoinsCount += 200;
            // Saved at once because Update reloads CoinsCount from PlayerPrefs every frame.
            PlayerPrefs.SetInt(CoinsCountKey, CoinsCount);
            break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Ad failed");
                break;

                
        }
    }

    /// <summary>
    /// Sets the static survival flag before loading scene build index 2; as a static, the flag
    /// carries into the loaded scene.
    /// </summary>
    public void survivalMode()
        {
         CameraMov.IsSurvival = true;
        StartCoroutine(AsynchronousLoad(2));
        }
    /// <summary>
    /// Called by MissionsButton. GameManager then plays the stored MissionNo; scene 1 is the
    /// story level.
    /// </summary>
    public void missionMode()
        {
         // Clearing the static flag before the load carries mission mode into the next scene.
         CameraMov.IsSurvival = false;
        StartCoroutine(AsynchronousLoad(1));
        }
      /// <summary>
      /// Shows the loading screen and loads the scene by build index, updating the slider and
      /// percent text once per frame until the operation reports done.
      /// </summary>
      IEnumerator AsynchronousLoad(int sceneIndex)
    {
        LoadingScreen.gameObject.SetActive(true);
        AsyncOperation ao = SceneManager.LoadSceneAsync(sceneIndex);
        while (!ao.isDone)
        {
            // Unity reports load progress only up to 0.9 before activation, so dividing by 0.9
            // maps loading onto 0 to 1: a raw 0.45 shows as 0.5 and "50%".
            float progress = Mathf.Clamp01(ao.progress / .9f);
            Debug.Log("Loading progress: " + (progress * 100) + "%");
            loadingslider.value = progress;
            LoadingText.text= Mathf.RoundToInt(progress * 100f) + "%";

            // Waits one frame so the bar redraws between progress updates.
            yield return null;
        }
    }

}
