// The game's scenes by build index, made in code the way the scene files would hold them: 0 the
// menu, 1 the story level, 2 the survival level. Every object is named after the field it fills.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Length of each array field that Fill meets, keyed by field name. An array field missing here
    /// makes Fill throw, and BulleftsleftText gets an empty array.
    /// </summary>
    static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
    {
        ["Mission"] = 10, ["PlayerPos"] = 10, ["Guns"] = 9, ["WeaponsUI"] = 6, ["Weapons"] = 6, ["Item"] = 2,
        ["Spawners"] = 3, ["spawnPoints"] = 3, ["BulleftsleftText"] = 0,
    };

    /// <summary>
    /// Field names whose objects start inactive. For an array field this closes every numbered
    /// item, because Piece checks the field name, not the object name.
    /// </summary>
    static readonly HashSet<string> StartClosed = new HashSet<string>
    {
        "ModePanel", "buypanel", "TopMenu", "backtomenu", "WeaponProperties", "MainWeapons", "WeaponsMenu", "NotEnoughCoins",
        "SoundOff", "LoadingScreen", "WeaponBuyButton", "WeaponUpgradeButton", "ItemBuyButton", "UpgradeBuyButton",
        "WeaponsUI", "Weapons", "Item", "OutOfAmmoPanel", "GrenadeIcon", "timer", "RefillAmmoPanel", "Mission", "PlayerPos",
        "Guns", "MissionCompletedPanel", "MissionFailedPanel", "PausePanel", "HeadShotText", "TutorialHolder", "Stage",
        "Spawners", "spawnPoints",
    };

    /// <summary>
    /// Maps a child to its parent by object name. A child is hidden while its parent is inactive,
    /// so LoadingText and loadingslider show only with LoadingScreen open.
    /// </summary>
    static readonly Dictionary<string, string> Parents = new Dictionary<string, string>
    {
        ["LoadingText"] = "LoadingScreen", ["loadingslider"] = "LoadingScreen", ["TimerText"] = "timer",
        ["WeaponBuyPriceText"] = "WeaponBuyButton", ["UpgradePriceText"] = "UpgradeBuyButton", ["ItemPriceText"] = "ItemBuyButton",
        ["PlayerWeapons"] = "FPS",
    };

    public static void Build(int index)
    {
        // Index 0 builds the menu and any other index a level; only index 2 makes the level
        // survival.
        if (index == 0)
            Menu();
        else
            Level(index == 2);
    }

    static void Menu()
    {
        // Fill returns the script, so the settings below go onto a component whose fields already
        // hold their objects.
        var camera = Fill(Named("CameraMov").AddComponent<CameraMov>());
        camera.SurvivalModePrice = 600;
        var inventory = Fill(Named("Inventory").AddComponent<Inventory>());
        inventory.InitializeKeys = true;
        inventory.WeaponPrices = new[] { 400, 800, 1200, 1600, 2000 };
        inventory.ItemPrices = new[] { 100, 150 };
        // Each factor list holds six equal entries, while each price list grows with n:
        // StockUpgradePrice is 100, 200, 300, 400, 500, 600.
        inventory.AmmoUpgradeFactor = Six(n => 10);
        inventory.DamageUpgradeFactor = Six(n => 5);
        inventory.BulletsClipUpgradeFactor = Six(n => 2);
        inventory.RangeUpgradeFactor = Six(n => 10f);
        inventory.FireRateUpgradeFactor = Six(n => 0.5f);
        inventory.StockUpgradePrice = Six(n => 100 * n);
        inventory.AmmoUpgradePrice = Six(n => 120 * n);
        inventory.MuzzleUpgradePrice = Six(n => 140 * n);
        inventory.ScopeUpgradePrice = Six(n => 160 * n);
        inventory.ClipUpgradePrice = Six(n => 180 * n);
        Arm(inventory.Weapons);
        Named("GoogleAnalytics").AddComponent<GoogleAnalytics>();
    }

    static void Level(bool survival)
    {
        var game = Named("GameManager");
        var manager = Fill(game.AddComponent<GameManager>());
        // Fill has already made the FPS and PlayerWeapons objects for the manager's fields, and
        // the kit scripts go on them here.
        manager.FPS.AddComponent<FPSPlayer>();
        manager.PlayerWeapons.AddComponent<PlayerWeapons>();
        Arm(manager.Guns);
        // Guns[7] and Guns[8] (Guns8 and Guns9) start unowned, after Arm has set every weapon
        // owned.
        manager.Guns[7].GetComponent<WeaponBehavior>().haveWeapon = manager.Guns[8].GetComponent<WeaponBehavior>().haveWeapon = false;
        // PlayerPos n stands at (10n, 0, 0), so PlayerPos6 is at (60, 0, 0).
        Place(manager.PlayerPos, 10);
        manager.Wm = game.AddComponent<WeaponsManagement>();
        // These are the same objects as Guns1 to Guns6, not copies.
        manager.Wm.Weapons = manager.Guns.Take(6).ToArray();
        manager.Wm.FPSPlayerWeapons = manager.PlayerWeapons;
        if (survival)
        {
            var waves = Fill(Named("SurvivalManager").AddComponent<SurvivalManager>());
            waves.player = manager.FPS.GetComponent<FPSPlayer>();
            // spawnPoints 1 to 3 stand at x = 100, 200 and 300.
            Place(waves.spawnPoints, 100);
        }
    }

    /// <summary>Fills each GameObject, Text, Slider, Image and Button field with the object named after it (array items numbered).</summary>
    static T Fill<T>(T script) where T : MonoBehaviour
    {
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // An array field is judged by its element type, and fields of other types, such as
            // ints, are left alone.
            var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (type != typeof(GameObject) && type.Namespace != "UnityEngine.UI")
                continue;
            if (!field.FieldType.IsArray)
            {
                field.SetValue(script, Piece(type, field.Name, field.Name));
                continue;
            }
            // Items are named after the field plus a 1-based number, as in Guns1 to Guns9.
            var items = Array.CreateInstance(type, Lengths[field.Name]);
            for (int i = 0; i < items.Length; i++)
                items.SetValue(Piece(type, field.Name + (i + 1), field.Name), i);
            field.SetValue(script, items);
        }
        return script;
    }

    static object Piece(Type type, string name, string field)
    {
        var piece = Named(name);
        // Named reuses an object that already has the name, so two fields with one name share it,
        // and the later Fill sets its active state again.
        piece.SetActive(!StartClosed.Contains(field));
        if (Parents.TryGetValue(name, out var parent))
            piece.transform.parent = Named(parent).transform;
        // A UI field reuses the object's component of that type and adds one only when there is
        // none.
        return type == typeof(GameObject) ? piece : piece.GetComponent(type) ?? piece.AddComponent(type);
    }

    /// <summary>The open scene's object of that name, made when there is none yet.</summary>
    static GameObject Named(string name) => Engine.objects.FirstOrDefault(o => o.name == name) ?? new GameObject(name);

    /// <summary>Weapon n's stats grow with n; the player has every weapon of the level.</summary>
    static void Arm(GameObject[] weapons)
    {
        // n is 1-based, so weapon 3 gets ammo 90, clip 16, damage 30, range 150 and fire rate 3.
        for (int n = 1; n <= weapons.Length; n++)
        {
            var weapon = weapons[n - 1].AddComponent<WeaponBehavior>();
            weapon.haveWeapon = true;
            weapon.ammo = 30 * n;
            weapon.bulletsPerClip = 10 + 2 * n;
            weapon.damage = 10 * n;
            weapon.range = 50 * n;
            weapon.fireRate = n;
        }
    }

    static void Place(GameObject[] points, float spacing)
    {
        // Point i is placed at spacing × (i + 1) on x, so no point sits at the origin.
        for (int i = 0; i < points.Length; i++)
            points[i].transform.position = new Vector3(spacing * (i + 1), 0, 0);
    }

    /// <summary>
    /// n runs from 1 to 6, so Six(n =&gt; 120 * n) is 120, 240, 360, 480, 600, 720.
    /// </summary>
    static T[] Six<T>(Func<int, T> price) => Enumerable.Range(1, 6).Select(price).ToArray();
}
