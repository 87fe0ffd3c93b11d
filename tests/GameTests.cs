/*
 * Drives the game through Host lines and checks the screens it returns, the saved game in
 * PlayerPrefs, printed output and engine statics. The constructor resets the game's static flags,
 * sends console output to a buffer and opens the menu with an in-memory saved game, so each test
 * starts from an empty save at scene 0. Play feeds lines in order and keeps the last screen.
 * Printed reads the buffered output, which holds every frame's screen, including those of a scene
 * load that Play does not return. Tests run one at a time because Engine, PlayerPrefs, Console and
 * the game's statics are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test opens the game at the menu as the example does, with a new saved game, and plays it by lines.</summary>
public class GameTests
{
    readonly Host host;
    readonly StringWriter printed = new StringWriter();
    /// <summary>
    /// The menu screen after its first frame, once the menu scripts' Start has run.
    /// </summary>
    readonly string menu;

    public GameTests()
    {
        // These statics outlive a test, and neither Engine.Reset nor PlayerPrefs.Open touches
        // them, so each test sets them back here.
        CameraMov.IsStory = CameraMov.IsSurvival = false;
        Inventory.WeaponId = 1;
        GameManager.IsRefill = GameManager.HaveGrenade = GameManager.HeadShotToggle = false;
        // Set before the host is made, so the menu's first screen is captured too.
        Console.SetOut(printed);
        host = new Host(null);
        menu = host.Frames();
    }

    /// <summary>
    /// Returns only the last line's screen, or null when given no lines; every line's frames are
    /// still printed.
    /// </summary>
    string Play(params string[] lines)
    {
        string screen = null;
        foreach (var line in lines)
            screen = host.Line(line);
        return screen;
    }

    string Story(int mission)
    {
        // The mission number is written to the saved game before the press, because missionMode
        // opens whichever mission is stored, as TheMissionsButtonOpensTheStoredMission shows.
        PlayerPrefs.SetInt("MissionNo", mission);
        return Play("Inventory.missionMode");
    }

    string Survival() => Play("CameraMov.SurvivalYes", "Inventory.survivalMode");

    /// <summary>What was printed since the last call.</summary>
    string Printed()
    {
        var text = printed.ToString();
        printed.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>
    /// Matches a whole line with Host's two-space indent, so SoundOff alone means the object is
    /// shown with nothing after its name. An inactive object, or one under an inactive parent,
    /// never matches.
    /// </summary>
    static bool Shows(string screen, string line) => screen.Split('\n').Contains("  " + line);
    /// <summary>
    /// Keeps the slider lines in screen order, which is the order the objects were made, such as
    /// DmgSlider first.
    /// </summary>
    static string Sliders(string screen) => string.Join(" ", screen.Split('\n').Where(l => l.Contains("Slider:")).Select(l => l.Trim()));
    static int Coins => PlayerPrefs.GetInt("CoinsCount");
    /// <summary>
    /// Single throws unless exactly one object of the open scene has that name.
    /// </summary>
    static T Piece<T>(string name) => Engine.objects.Single(o => o.name == name).GetComponent<T>();

    [Fact]
    public void OpeningTheGameShowsTheEquippedWeaponCoinsAndStatsAndStartsAds()
    {
        // The save starts empty and Engine.Reset clears the ads flag, so both values checked here
        // come from the menu's first frame.
        Assert.Equal(1, PlayerPrefs.GetInt("WeaponBought1"));
        Assert.True(Shows(menu, "WeaponsUI1"));
        Assert.True(Shows(menu, "TotalCoinsCountText: 0"));
        // Weapon 1's stats come from Arm with n = 1: damage 10, ammo 30, range 50, clip 10 + 2 =
        // 12, fire rate 1.
        Assert.Equal("DmgSlider: 10 BulletsSlider: 30 RangeSlider: 50 ClipSlider: 12 FRateSlider: 1", Sliders(menu));
        Assert.True(Advertisement.isInitialized);
    }

    [Fact]
    public void SoundSwitchMutesAndUnmutesAndALevelAppliesTheStoredChoice()
    {
        var screen = Play("CameraMov.ToggleSound");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shows(screen, "SoundOff") && !Shows(screen, "SoundOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        screen = Play("CameraMov.ToggleSound");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shows(screen, "SoundOn") && !Shows(screen, "SoundOff"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        // The stored choice decides, not the current volume: volume is 1 at this point, yet the
        // level opens muted.
        PlayerPrefs.SetInt("music", 1);
        Survival();
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void RateUsOpensTheLink()
    {
        // The argument is not an int, so Host passes it as a string.
        Play("CameraMov.Rateus https://example.org/app");
        Assert.Contains("Opening https://example.org/app", Printed());
    }

    [Fact]
    public void ModeChoiceShowsTheMatchingStartButton()
    {
        var screen = Play("CameraMov.SurvivalYes");
        Assert.True(Shows(screen, "SurvivalButton") && !Shows(screen, "MissionsButton"));
        screen = Play("CameraMov.SurvivalNo");
        Assert.True(Shows(screen, "MissionsButton") && !Shows(screen, "SurvivalButton"));
    }

    [Fact]
    public void SurvivalIsBoughtOnceAndThenEnteredFree()
    {
        PlayerPrefs.SetInt("CoinsCount", 1000);
        Assert.True(Shows(Play("CameraMov.BuyCheck"), "buypanel"));
        var screen = Play("CameraMov.BuySurvivalMode");
        Assert.Equal(400, Coins);
        Assert.True(CameraMov.IsSurvival);
        Assert.True(Shows(screen, "WeaponsMenu") && !Shows(screen, "Menu"));
        Play("CameraMov.BuySurvivalMode");
        Assert.Equal(400, Coins);
    }

    [Fact]
    public void SurvivalPurchaseWithTooFewCoinsChargesNothingAndAnOwnedModeSkipsTheBuyPanel()
    {
        PlayerPrefs.SetInt("CoinsCount", 599);
        var screen = Play("CameraMov.SurvivalYes", "CameraMov.BuySurvivalMode");
        Assert.True(Shows(screen, "NotEnoughCoins"));
        Assert.False(CameraMov.IsSurvival);
        Assert.Equal(599, Coins);
        PlayerPrefs.SetInt("Survival", 1);
        screen = Play("CameraMov.BuyCheck");
        Assert.True(Shows(screen, "WeaponsMenu") && !Shows(screen, "buypanel"));
        Assert.True(CameraMov.IsSurvival);
        Assert.Equal(599, Coins);
    }

    [Fact]
    public void SelectingAWeaponShowsItsPanelStatsAndPriceOrUpgrade()
    {
        var screen = Play("Inventory.SelectWeapon 2");
        Assert.True(Shows(screen, "WeaponsUI2") && !Shows(screen, "WeaponsUI1"));
        Assert.True(Shows(screen, "WeaponBuyPriceText: 400"));
        // Arm with n = 2 gives damage 20, ammo 60, range 100, clip 14 and fire rate 2.
        Assert.Equal("DmgSlider: 20 BulletsSlider: 60 RangeSlider: 100 ClipSlider: 14 FRateSlider: 2", Sliders(screen));
        screen = Play("Inventory.SelectWeapon 1");
        // Weapon 1 is owned from the start, so it offers an upgrade instead of a price.
        Assert.True(Shows(screen, "WeaponUpgradeButton") && !Shows(screen, "WeaponBuyButton"));
    }

    [Fact]
    public void BuyingAWeaponChargesItsPriceAndEquipsIt()
    {
        PlayerPrefs.SetInt("CoinsCount", 1000);
        var screen = Play("Inventory.SelectWeapon 3", "Inventory.BuyWeapon");
        // 1000 − 800 = 200. The 800 is the second WeaponPrices entry, because weapon 2 showed the
        // first entry, 400.
        Assert.Equal(200, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("WeaponBought3"));
        Assert.Equal(3, PlayerPrefs.GetInt("WeaponEquip"));
        Assert.True(Shows(screen, "WeaponUpgradeButton") && Shows(screen, "TotalCoinsCountText: 200"));
        screen = Play("Inventory.SelectWeapon 4", "Inventory.BuyWeapon");
        Assert.True(Shows(screen, "NotEnoughCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("WeaponBought4"));
        Assert.Equal(200, Coins);
    }

    [Fact]
    public void UpgradingAPartChargesItsPriceAndRaisesTheStats()
    {
        PlayerPrefs.SetInt("CoinsCount", 1000);
        // 140 and later 280 occur only in MuzzleUpgradePrice as Scenes builds it, as its entries
        // for n = 1 and n = 2.
        Assert.True(Shows(Play("Inventory.SelectedWeaponPartForUpgrade 3"), "UpgradePriceText: 140"));
        var screen = Play("Inventory.UpgradeWeapon");
        Assert.Equal(860, Coins);
        // Only damage rose, by the DamageUpgradeFactor of 5: 10 + 5 = 15.
        Assert.Equal("DmgSlider: 15 BulletsSlider: 30 RangeSlider: 50 ClipSlider: 12 FRateSlider: 1", Sliders(screen));
        // Weapon 2 is marked bought directly in the saved game instead of through BuyWeapon.
        PlayerPrefs.SetInt("WeaponBought2", 1);
        Assert.True(Shows(Play("Inventory.SelectWeapon 2"), "UpgradePriceText: 280"));
        Play("Inventory.UpgradeWeapon");
        // 860 − 280 = 580.
        Assert.Equal(580, Coins);
    }

    [Fact]
    public void EachPartRaisesTheStatsItsCommentListsAndNeedsTheCoins()
    {
        PlayerPrefs.SetInt("CoinsCount", 5000);
        // Each step adds factors from Scenes: damage +5 (part 1), ammo +10 (part 2), range +10
        // (part 4), and clip +2 with fire rate +0.5 (part 5).
        Assert.Equal("DmgSlider: 15 BulletsSlider: 30 RangeSlider: 50 ClipSlider: 12 FRateSlider: 1",
            Sliders(Play("Inventory.SelectedWeaponPartForUpgrade 1", "Inventory.UpgradeWeapon")));
        Assert.Equal("DmgSlider: 20 BulletsSlider: 40 RangeSlider: 50 ClipSlider: 12 FRateSlider: 1",
            Sliders(Play("Inventory.SelectedWeaponPartForUpgrade 2", "Inventory.UpgradeWeapon")));
        Assert.Equal("DmgSlider: 20 BulletsSlider: 40 RangeSlider: 60 ClipSlider: 12 FRateSlider: 1",
            Sliders(Play("Inventory.SelectedWeaponPartForUpgrade 4", "Inventory.UpgradeWeapon")));
        Assert.Equal("DmgSlider: 20 BulletsSlider: 40 RangeSlider: 60 ClipSlider: 14 FRateSlider: 1.5",
            Sliders(Play("Inventory.SelectedWeaponPartForUpgrade 5", "Inventory.UpgradeWeapon")));
        // The charges are the n = 1 entries of StockUpgradePrice, AmmoUpgradePrice,
        // ScopeUpgradePrice and ClipUpgradePrice: 5000 − 560 = 4440.
        Assert.Equal(5000 - 100 - 120 - 160 - 180, Coins);
        // One coin short of the 180 that part 5 cost above.
        PlayerPrefs.SetInt("CoinsCount", 179);
        var screen = Play("Inventory.SelectedWeaponPartForUpgrade 5", "Inventory.UpgradeWeapon");
        Assert.True(Shows(screen, "NotEnoughCoins"));
        Assert.Equal("DmgSlider: 20 BulletsSlider: 40 RangeSlider: 60 ClipSlider: 14 FRateSlider: 1.5", Sliders(screen));
        Assert.Equal(179, Coins);
    }

    [Fact]
    public void ItemsSellFiveGrenadesOrOneFirstAidKit()
    {
        PlayerPrefs.SetInt("CoinsCount", 300);
        var screen = Play("Inventory.Items");
        Assert.True(Shows(screen, "Item1") && !Shows(screen, "WeaponsUI1"));
        Assert.True(Shows(Play("Inventory.SelectedItem 1"), "ItemPriceText: 100"));
        Play("Inventory.BuyItem");
        Assert.Equal(5, PlayerPrefs.GetInt("GernadesCount"));
        Play("Inventory.SelectedItem 2", "Inventory.BuyItem");
        Assert.Equal(1, PlayerPrefs.GetInt("FAK"));
        // 300 − 100 − 150 = 50, after paying the two ItemPrices entries. 50 is too few for another
        // first aid kit.
        Assert.Equal(50, Coins);
        screen = Play("Inventory.BuyItem");
        Assert.True(Shows(screen, "NotEnoughCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("FAK"));
    }

    [Fact]
    public void AWatchedRewardedVideoPays200Coins()
    {
        var screen = Play("Inventory.ShowUnityAd");
        Assert.Contains("[ad] Unity Ads rewardedVideo shown", Printed());
        Assert.Equal(200, Coins);
        Assert.True(Shows(screen, "TotalCoinsCountText: 200"));
    }

    [Fact]
    public void SurvivalStartShowsTheLoadingProgressAndOpensScene2()
    {
        var screen = Play("Inventory.survivalMode");
        // The load's middle frames are only printed. Play returns the screen after the scene
        // opens, so the loading text is looked for in Printed.
        Assert.Contains("  LoadingText: 50%", Printed());
        Assert.StartsWith("--- scene 2 ---", screen);
        Assert.True(CameraMov.IsSurvival);
    }

    [Fact]
    public void TheMissionsButtonOpensTheStoredMission()
    {
        var screen = Play("Inventory.missionMode");
        Assert.StartsWith("--- scene 1 ---", screen);
        Assert.True(Shows(screen, "Mission1"));
        // The win panel appears only after a wait, so wait 1 lets it open before NextMission
        // stores mission 2.
        screen = Play("set GameManager.EnemiesLeft 0", "wait 1", "GameManager.NextMission", "Inventory.missionMode");
        Assert.True(Shows(screen, "Mission2") && !Shows(screen, "Mission1"));
    }

    [Fact]
    public void MissionOneRunsTheIntroCameraThenPlacesThePlayerThenTheTutorial()
    {
        var screen = Story(1);
        Assert.True(Shows(screen, "Mission1") && Shows(screen, "camera1"));
        Assert.True(Piece<FPSPlayer>("FPS").invulnerable);
        Assert.False(Piece<FPSPlayer>("FPS").crosshairEnabled);
        // wait 14.5 runs 14.5 / 0.0625 = 232 frames, plus the frame every line ends with, and the
        // player is still at the origin.
        Assert.True(Shows(Play("wait 14.5"), "FPS at (0, 0, 0)"));
        screen = Play("wait 1");
        // (10, 0, 0) is PlayerPos1, placed by Scenes at 10 × 1.
        Assert.True(Shows(screen, "FPS at (10, 0, 0)") && !Shows(screen, "TutorialHolder"));
        screen = Play("wait 2.5");
        Assert.True(Shows(screen, "TutorialHolder") && !Shows(screen, "camera1"));
        Assert.True(Piece<FPSPlayer>("FPS").crosshairEnabled);
    }

    [Fact]
    public void MissionsSixAndEightGiveAndSelectTheirWeapon()
    {
        var screen = Story(6);
        Assert.Contains("Weapon 10 in hand", Printed());
        // Guns9 and Guns8 start unowned in Scenes.Level, so these missions are what give them.
        Assert.True(Piece<WeaponBehavior>("Guns9").haveWeapon);
        // (60, 0, 0) is PlayerPos6.
        Assert.True(Shows(screen, "Mission6") && Shows(screen, "FPS at (60, 0, 0)") && !Shows(screen, "SwapButton"));
        Play("GameManager.Home");
        screen = Story(8);
        Assert.Contains("Weapon 14 in hand", Printed());
        Assert.True(Piece<WeaponBehavior>("Guns8").haveWeapon);
        Assert.True(Shows(screen, "Mission8") && !Shows(screen, "light"));
    }

    [Fact]
    public void MissionFiveCountsDownAsMinutesAndSecondsAndFailsAtZero()
    {
        // Time shows as minutes and unpadded seconds, so 60 s shows as 1:0.
        Assert.True(Shows(Story(5), "TimerText: 1:0"));
        Assert.True(Shows(Play("wait 1.5"), "TimerText: 0:59"));
        var screen = Play("wait 59");
        Assert.True(Shows(screen, "TimerText: 0:0") && Shows(screen, "MissionFailedPanel") && !Shows(screen, "Mission5"));
    }

    [Fact]
    public void HudShowsHealthEnemiesGrenadeAndHeadshot()
    {
        Story(2);
        // set reaches FPSPlayer on the first object that has that script, and reaches
        // GameManager.HaveGrenade as a static field with no object needed.
        var screen = Play("set FPSPlayer.hitPoints 40", "set GameManager.EnemiesLeft 3", "set GameManager.HaveGrenade true");
        // 40 of the starting 100 hit points fill the health image to 0.4.
        Assert.True(Shows(screen, "HealthText: 40") && Shows(screen, "healthimage: 0.4"));
        Assert.True(Shows(screen, "EnemiesLeftText: 3") && Shows(screen, "GrenadeIcon"));
        Assert.True(Shows(Play("set GameManager.HeadShotToggle true"), "HeadShotText"));
        // Since the set line there has been one frame for the set and 6 + 1 for this wait: 0.5 s
        // of game time, and the text still shows. The next wait's 2 + 1 frames reach 0.6875 s, by
        // which time it is gone.
        Assert.True(Shows(Play("wait 0.375"), "HeadShotText"));
        Assert.False(Shows(Play("wait 0.125"), "HeadShotText"));
    }

    [Fact]
    public void AWonMissionSavesTheAmmoThenPaysUnlocksAndShowsAnAd()
    {
        PlayerPrefs.SetInt("RewardAmount", 300);
        PlayerPrefs.SetInt("NoOfMissionsUnlocked", 2);
        Story(2);
        var screen = Play("set GameManager.EnemiesLeft 0");
        // Weapon 1's ammo of 30 is saved as soon as the last enemy falls, before the panel opens.
        Assert.Equal(30, PlayerPrefs.GetInt("Weapon1Part11"));
        Assert.False(Shows(screen, "MissionCompletedPanel"));
        Printed();
        screen = Play("wait 1");
        Assert.True(Shows(screen, "MissionCompletedPanel"));
        Assert.Contains("[ad]", Printed());
        // Coins start at 0, so all 300 is the stored RewardAmount.
        Assert.Equal(300, Coins);
        Assert.Equal(3, PlayerPrefs.GetInt("NoOfMissionsUnlocked"));
    }

    [Fact]
    public void ReplayingAnEarlierMissionUnlocksNothingAndMissionOneSavesNoAmmo()
    {
        PlayerPrefs.SetInt("NoOfMissionsUnlocked", 3);
        Story(1);
        Assert.True(Shows(Play("set GameManager.EnemiesLeft 0", "wait 1"), "MissionCompletedPanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("NoOfMissionsUnlocked"));
        // -1 is the default GetInt returns when the key was never saved.
        Assert.Equal(-1, PlayerPrefs.GetInt("Weapon1Part11", -1));
    }

    [Fact]
    public void ObjectivesLeftHoldTheWinBack()
    {
        PlayerPrefs.SetInt("ObjectivesLeft", 1);
        Story(3);
        // With an objective left, the level is not won even after 2 s.
        Assert.False(Shows(Play("set GameManager.EnemiesLeft 0", "wait 2"), "MissionCompletedPanel"));
        Assert.True(Shows(Play("set GameManager.MissionObjectivesLeft 0", "wait 1"), "MissionCompletedPanel"));
    }

    [Fact]
    public void AFailedMissionHidesItAndShowsTheFailedPanelAndAnAd()
    {
        Story(2);
        Printed();
        var screen = Play("set GameManager.GameOver true");
        Assert.True(Shows(screen, "MissionFailedPanel") && !Shows(screen, "Mission2"));
        Assert.Contains("[ad]", Printed());
    }

    [Fact]
    public void PauseStopsGameTimeAndResumeOrYesStartsIt()
    {
        Story(2);
        Assert.True(Shows(Play("GameManager.Pause"), "PausePanel"));
        // A time scale of 0 also stops Engine.time, so timed calls do not come due while paused.
        Assert.Equal(0, Time.timeScale);
        Play("GameManager.Resume");
        Assert.Equal(1, Time.timeScale);
        Play("GameManager.Pause", "GameManager.yes");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HomeShowsTheLoadingScreenAndOpensTheMenu()
    {
        Story(2);
        Printed();
        var screen = Play("GameManager.Pause", "GameManager.Home");
        // The loading screen shows only on frames during the load, so it is looked for in Printed.
        Assert.Contains("  LoadingScreen", Printed());
        Assert.StartsWith("--- scene 0 ---", screen);
        // Engine.Open leaves the time scale alone, so the 1 after a paused Home comes from the
        // game's own code.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheOpenLevel()
    {
        Story(3);
        var screen = Play("set GameManager.GameOver true", "GameManager.Restart");
        // The reloaded scene is built afresh, so the failed panel starts closed again, as
        // StartClosed makes it.
        Assert.StartsWith("--- scene 1 ---", screen);
        Assert.True(Shows(screen, "Mission3") && !Shows(screen, "MissionFailedPanel"));
    }

    [Fact]
    public void NextStoresTheNextMissionAndOpensTheWeaponsMenu()
    {
        Story(4);
        var screen = Play("set GameManager.EnemiesLeft 0", "wait 1", "GameManager.NextMission");
        Assert.StartsWith("--- scene 0 ---", screen);
        // 4 + 1: the next mission is stored for the missions button.
        Assert.Equal(5, PlayerPrefs.GetInt("MissionNo"));
        Assert.True(Shows(screen, "WeaponsMenu") && !Shows(screen, "Menu"));
    }

    [Fact]
    public void QuitShowsAnAdSavesTheAmmoAndQuits()
    {
        Story(2);
        Printed();
        Play("GameManager.Quit");
        Assert.Contains("[ad]", Printed());
        Assert.Equal(30, PlayerPrefs.GetInt("Weapon1Part11"));
        // After Quit the engine runs no more frames, because Engine.Frame returns at once.
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void OutOfAmmoStopsTimeAndTheSwitchPicksTheFirstBoughtWeaponWithAmmo()
    {
        PlayerPrefs.SetInt("WeaponBought3", 1);
        Story(2);
        // set WeaponBehavior.ammo empties Guns1, the first object in the scene with that script,
        // and after wait 4.5 the panel has not opened.
        Assert.False(Shows(Play("set WeaponBehavior.ammo 0", "set GameManager.IsRefill true", "wait 4.5"), "OutOfAmmoPanel"));
        Assert.True(Shows(Play("wait 6"), "OutOfAmmoPanel"));
        // Once the panel has stopped game time, later waits do not advance Engine.time.
        Assert.Equal(0, Time.timeScale);
        Printed();
        Play("GameManager.SwitchingWeapon");
        // Weapon 1 is empty and weapon 3 was marked bought before the level opened, so the switch
        // equips 3.
        Assert.Equal(3, PlayerPrefs.GetInt("WeaponEquip"));
        Assert.Contains("Weapon 4 in hand", Printed());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ASurvivalWaveStartsWinsAndLeadsToTheNextWave()
    {
        var screen = Survival();
        Assert.True(Shows(screen, "Stage: WAVE : 1") && Shows(screen, "EnemiesLeftText: 2") && !Shows(screen, "RestartButton"));
        // Three Spawners objects are made, but exactly one shows.
        Assert.Single(screen.Split('\n'), line => line.StartsWith("  Spawners"));
        // The player stands on one of the three spawnPoints, which Scenes places at x = 100, 200
        // and 300.
        Assert.Matches(@"  FPS at \((100|200|300), 0, 0\)", screen);
        screen = Play("set GameManager.EnemiesLeft 0", "wait 1");
        Assert.True(Shows(screen, "MissionCompletedPanel"));
        Assert.DoesNotContain("  Spawners", screen);
        // The enemy count stored for the next wave: 2 in wave 1, then 4.
        Assert.Equal(4, PlayerPrefs.GetInt("SurvivalEnemies"));
        screen = Play("GameManager.NextMission");
        Assert.True(Shows(screen, "Stage: WAVE : 2") && Shows(screen, "EnemiesLeftText: 4"));
    }

    [Fact]
    public void AWonSecondWavePaysItsRewardAnd500()
    {
        PlayerPrefs.SetInt("SurvivalEnemies", 4);
        Assert.True(Shows(Survival(), "Stage: WAVE : 2"));
        Play("set GameManager.EnemiesLeft 0", "wait 1");
        // Coins start at 0 in the fresh save, so all 1500 comes from winning the second wave.
        Assert.Equal(1000 + 500, Coins);
    }
}
