/*
 * Builds one catalogue of room items shared by the whole program, keyed by menu and slot, and
 * answers which items belong to a menu and whether each is locked. The first constructor call
 * fills the static mitd table; every later construction only reapplies the unlock-all flag through
 * RefreshLocked. ReturmMenu filters the shared table by key prefix and hands back the same
 * MenuItemData objects, so a lock change made anywhere shows up in every returned menu. The locks
 * of the reward-gated M01 items follow DailyRewards.nagrada: they are set when the table is built
 * and recomputed by ReturnDollImage. bAllItemsUnlocked overrides every lock whenever RefreshLocked
 * runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuItems
{
    #region Init
    /// <summary>
    /// Instances hold no state of their own. Constructing one is what fills the shared table, so
    /// code that reads mitd directly depends on at least one MenuItems having been built first.
    /// </summary>
    public MenuItems()
    {
        // The count check is needed because mitd is static and Dictionary.Add throws
        // ArgumentException on a duplicate key. Without it, a second new MenuItems() would fail on
        // "M01_01".
        if (mitd.Count == 0)
        {
            //01
            mitd.Add("M01_01", new MenuItemData() { ButtonImgName = "btnM01_01", Atlas = "12", Name = "M01_01", RoomPos = RoomPosition.WallAndFloor });
            // M01_01 has no lock and is open from the start. The locks of M01_02 to M01_06 are
            // read from DailyRewards.nagrada once, at fill time. With nagrada 3, for instance,
            // M01_02 and M01_03 start unlocked and M01_04 to M01_06 start locked. A later change
            // to nagrada takes effect only when ReturnDollImage runs.
            mitd.Add("M01_02", new MenuItemData() { ButtonImgName = "btnM01_02", Atlas = "12", Name = "M01_02", RoomPos = RoomPosition.WallAndFloor, Locked = DailyRewards.nagrada < 2 });
            mitd.Add("M01_03", new MenuItemData() { ButtonImgName = "btnM01_03", Atlas = "12", Name = "M01_03", RoomPos = RoomPosition.WallAndFloor, Locked = DailyRewards.nagrada < 3 });
            mitd.Add("M01_04", new MenuItemData() { ButtonImgName = "btnM01_04", Atlas = "12", Name = "M01_04", RoomPos = RoomPosition.WallAndFloor, Locked = DailyRewards.nagrada < 4 });
            mitd.Add("M01_05", new MenuItemData() { ButtonImgName = "btnM01_05", Atlas = "12", Name = "M01_05", RoomPos = RoomPosition.WallAndFloor, Locked = DailyRewards.nagrada < 5  });
            mitd.Add("M01_06", new MenuItemData() { ButtonImgName = "btnM01_06", Atlas = "12", Name = "M01_06", RoomPos = RoomPosition.WallAndFloor, Locked = DailyRewards.nagrada < 6 });
            // From here on, Name no longer repeats the key and takes an atlas-prefixed form such
            // as "12_12". ButtonImgName in each entry is still "btn" plus the key.
            mitd.Add("M01_07", new MenuItemData() { ButtonImgName = "btnM01_07", Atlas = "12", Name = "12_12", RoomPos = RoomPosition.WallAndFloor });
            mitd.Add("M01_08", new MenuItemData() { ButtonImgName = "btnM01_08", Atlas = "12", Name = "12_13", RoomPos = RoomPosition.WallAndFloor });

            //02
            mitd.Add("M02_01", new MenuItemData() { ButtonImgName = "btnM02_01", Atlas = "9", Name = "9_26", RoomPos = RoomPosition.WallNoMid });
            // Entries are grouped by the two-digit menu number after "M", which is the prefix
            // ReturmMenu matches on. Atlas can differ within a group; this menu mixes "9" and
            // "20".
            mitd.Add("M02_02", new MenuItemData() { ButtonImgName = "btnM02_02", Atlas = "20", Name = "20_13", RoomPos = RoomPosition.Floor });
            mitd.Add("M02_03", new MenuItemData() { ButtonImgName = "btnM02_03", Atlas = "20", Name = "20_14", RoomPos = RoomPosition.Floor });
            // Nothing in this class's reward logic changes a literal Locked = true. Only
            // RefreshLocked, with bAllItemsUnlocked set, clears it, and setting the flag back to
            // false later does not restore the lock.
            mitd.Add("M02_04", new MenuItemData() { ButtonImgName = "btnM02_04", Atlas = "20", Name = "20_15", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M02_05", new MenuItemData() { ButtonImgName = "btnM02_05", Atlas = "12", Name = "12_3", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M02_06", new MenuItemData() { ButtonImgName = "btnM02_06", Atlas = "12", Name = "12_7", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M02_07", new MenuItemData() { ButtonImgName = "btnM02_07", Atlas = "12", Name = "12_8", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M02_08", new MenuItemData() { ButtonImgName = "btnM02_08", Atlas = "12", Name = "12_11", RoomPos = RoomPosition.Floor, Locked = true });

            //03
            mitd.Add("M03_01", new MenuItemData() { ButtonImgName = "btnM03_01", Atlas = "10", Name = "10_0", RoomPos = RoomPosition.Floor });
            // In this menu, as in M04, M05, M07 and M08, the first four slots start unlocked and
            // the rest start locked.
            mitd.Add("M03_02", new MenuItemData() { ButtonImgName = "btnM03_02", Atlas = "10", Name = "10_3", RoomPos = RoomPosition.Floor });
            mitd.Add("M03_03", new MenuItemData() { ButtonImgName = "btnM03_03", Atlas = "10", Name = "10_4", RoomPos = RoomPosition.Floor });
            mitd.Add("M03_04", new MenuItemData() { ButtonImgName = "btnM03_04", Atlas = "10", Name = "10_7", RoomPos = RoomPosition.Floor });
            mitd.Add("M03_05", new MenuItemData() { ButtonImgName = "btnM03_05", Atlas = "10", Name = "10_11", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_06", new MenuItemData() { ButtonImgName = "btnM03_06", Atlas = "10", Name = "10_12", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_07", new MenuItemData() { ButtonImgName = "btnM03_07", Atlas = "10", Name = "10_13", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_08", new MenuItemData() { ButtonImgName = "btnM03_08", Atlas = "10", Name = "10_14", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_09", new MenuItemData() { ButtonImgName = "btnM03_09", Atlas = "10", Name = "10_15", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_10", new MenuItemData() { ButtonImgName = "btnM03_10", Atlas = "9", Name = "9_0", RoomPos = RoomPosition.Floor, Locked = true });
            // RoomPos is set per item, not per menu, so this mostly floor group also holds Ceiling
            // and WallAndFloor entries.
            mitd.Add("M03_11", new MenuItemData() { ButtonImgName = "btnM03_11", Atlas = "9", Name = "9_1", RoomPos = RoomPosition.Ceiling, Locked = true });
            mitd.Add("M03_12", new MenuItemData() { ButtonImgName = "btnM03_12", Atlas = "9", Name = "9_7", RoomPos = RoomPosition.WallAndFloor, Locked = true });
            mitd.Add("M03_13", new MenuItemData() { ButtonImgName = "btnM03_13", Atlas = "9", Name = "9_8", RoomPos = RoomPosition.Ceiling, Locked = true });
            mitd.Add("M03_14", new MenuItemData() { ButtonImgName = "btnM03_14", Atlas = "9", Name = "9_3", RoomPos = RoomPosition.Ceiling, Locked = true });
            mitd.Add("M03_15", new MenuItemData() { ButtonImgName = "btnM03_15", Atlas = "9", Name = "9_9", RoomPos = RoomPosition.WallAndFloor, Locked = true });
            mitd.Add("M03_16", new MenuItemData() { ButtonImgName = "btnM03_16", Atlas = "9", Name = "9_28", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_17", new MenuItemData() { ButtonImgName = "btnM03_17", Atlas = "9", Name = "9_19", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_18", new MenuItemData() { ButtonImgName = "btnM03_18", Atlas = "9", Name = "9_11", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_19", new MenuItemData() { ButtonImgName = "btnM03_19", Atlas = "9", Name = "9_12", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_20", new MenuItemData() { ButtonImgName = "btnM03_20", Atlas = "9", Name = "9_14", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_21", new MenuItemData() { ButtonImgName = "btnM03_21", Atlas = "9", Name = "9_20", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_22", new MenuItemData() { ButtonImgName = "btnM03_22", Atlas = "9", Name = "9_18", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_23", new MenuItemData() { ButtonImgName = "btnM03_23", Atlas = "9", Name = "9_16", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_24", new MenuItemData() { ButtonImgName = "btnM03_24", Atlas = "9", Name = "9_29", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_25", new MenuItemData() { ButtonImgName = "btnM03_25", Atlas = "9", Name = "9_30", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_26", new MenuItemData() { ButtonImgName = "btnM03_26", Atlas = "20", Name = "20_16", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_27", new MenuItemData() { ButtonImgName = "btnM03_27", Atlas = "9", Name = "9_21", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_28", new MenuItemData() { ButtonImgName = "btnM03_28", Atlas = "9", Name = "9_32", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_29", new MenuItemData() { ButtonImgName = "btnM03_29", Atlas = "13", Name = "13_8", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M03_30", new MenuItemData() { ButtonImgName = "btnM03_30", Atlas = "13", Name = "13_1", RoomPos = RoomPosition.Floor, Locked = true });

            //04
            mitd.Add("M04_01", new MenuItemData() { ButtonImgName = "btnM04_01", Atlas = "20", Name = "20_2", RoomPos = RoomPosition.Floor });
            mitd.Add("M04_02", new MenuItemData() { ButtonImgName = "btnM04_02", Atlas = "20", Name = "20_3", RoomPos = RoomPosition.Floor });
            mitd.Add("M04_03", new MenuItemData() { ButtonImgName = "btnM04_03", Atlas = "20", Name = "20_4", RoomPos = RoomPosition.Floor });
            mitd.Add("M04_04", new MenuItemData() { ButtonImgName = "btnM04_04", Atlas = "20", Name = "20_5", RoomPos = RoomPosition.Floor });
            mitd.Add("M04_05", new MenuItemData() { ButtonImgName = "btnM04_05", Atlas = "20", Name = "20_6", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M04_06", new MenuItemData() { ButtonImgName = "btnM04_06", Atlas = "20", Name = "20_7", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M04_07", new MenuItemData() { ButtonImgName = "btnM04_07", Atlas = "20", Name = "20_10", RoomPos = RoomPosition.Floor, Locked = true });
            // M04_08 to M04_11 set no RoomPos, so they carry the RoomPosition member with value 0,
            // the enum default.
            mitd.Add("M04_08", new MenuItemData() { ButtonImgName = "btnM04_08", Atlas = "20", Name = "20_8", Locked = true });
            mitd.Add("M04_09", new MenuItemData() { ButtonImgName = "btnM04_09", Atlas = "20", Name = "20_9", Locked = true });
            mitd.Add("M04_10", new MenuItemData() { ButtonImgName = "btnM04_10", Atlas = "20", Name = "20_11", Locked = true });
            mitd.Add("M04_11", new MenuItemData() { ButtonImgName = "btnM04_11", Atlas = "20", Name = "20_12", Locked = true });
            mitd.Add("M04_12", new MenuItemData() { ButtonImgName = "btnM04_12", Atlas = "20", Name = "20_0", RoomPos = RoomPosition.Floor, Locked = true });
            mitd.Add("M04_13", new MenuItemData() { ButtonImgName = "btnM04_13", Atlas = "20", Name = "20_1", RoomPos = RoomPosition.Floor, Locked = true });

            //05
            mitd.Add("M05_01", new MenuItemData() { ButtonImgName = "btnM05_01", Atlas = "9", Name = "9_10", RoomPos = RoomPosition.WallAndFloor });
            mitd.Add("M05_02", new MenuItemData() { ButtonImgName = "btnM05_02", Atlas = "10", Name = "10_1", RoomPos = RoomPosition.WallAndFloor });
            mitd.Add("M05_03", new MenuItemData() { ButtonImgName = "btnM05_03", Atlas = "10", Name = "10_5", RoomPos = RoomPosition.WallNoMid });
            mitd.Add("M05_04", new MenuItemData() { ButtonImgName = "btnM05_04", Atlas = "10", Name = "10_8", RoomPos = RoomPosition.WallNoMid });
            mitd.Add("M05_05", new MenuItemData() { ButtonImgName = "btnM05_05", Atlas = "10", Name = "10_10", RoomPos = RoomPosition.WallNoMid, Locked = true });
            mitd.Add("M05_06", new MenuItemData() { ButtonImgName = "btnM05_06", Atlas = "10", Name = "10_6", RoomPos = RoomPosition.WallNoMid, Locked = true });
            mitd.Add("M05_07", new MenuItemData() { ButtonImgName = "btnM05_07", Atlas = "9", Name = "9_25", RoomPos = RoomPosition.WallNoMid, Locked = true });
            mitd.Add("M05_08", new MenuItemData() { ButtonImgName = "btnM05_08", Atlas = "9", Name = "9_13", RoomPos = RoomPosition.WallNoMid, Locked = true });
            mitd.Add("M05_09", new MenuItemData() { ButtonImgName = "btnM05_09", Atlas = "12", Name = "12_9", RoomPos = RoomPosition.WallAndFloor, Locked = true });
            mitd.Add("M05_10", new MenuItemData() { ButtonImgName = "btnM05_10", Atlas = "12", Name = "12_10", RoomPos = RoomPosition.WallAndFloor, Locked = true });
            mitd.Add("M05_11", new MenuItemData() { ButtonImgName = "btnM05_11", Atlas = "13", Name = "13_7", RoomPos = RoomPosition.WallAndFloor, Locked = true });
            mitd.Add("M05_12", new MenuItemData() { ButtonImgName = "btnM05_12", Atlas = "13", Name = "13_6", RoomPos = RoomPosition.WallAndFloor, Locked = true });
            mitd.Add("M05_13", new MenuItemData() { ButtonImgName = "btnM05_13", Atlas = "13", Name = "13_2", RoomPos = RoomPosition.WallNoMid, Locked = true });
            mitd.Add("M05_14", new MenuItemData() { ButtonImgName = "btnM05_14", Atlas = "13", Name = "13_0", RoomPos = RoomPosition.WallAndFloor, Locked = true });

            //06
            mitd.Add("M06_01", new MenuItemData() { ButtonImgName = "btnM06_01", Atlas = "10", Name = "10_9", RoomPos = RoomPosition.WallAndFloor });
            mitd.Add("M06_02", new MenuItemData() { ButtonImgName = "btnM06_02", Atlas = "10", Name = "10_2", RoomPos = RoomPosition.WallAndFloor });
            mitd.Add("M06_03", new MenuItemData() { ButtonImgName = "btnM06_03", Atlas = "13", Name = "13_5", RoomPos = RoomPosition.WallAndFloor });
            mitd.Add("M06_04", new MenuItemData() { ButtonImgName = "btnM06_04", Atlas = "13", Name = "13_4", RoomPos = RoomPosition.WallAndFloor });
            mitd.Add("M06_05", new MenuItemData() { ButtonImgName = "btnM06_05", Atlas = "13", Name = "13_3", RoomPos = RoomPosition.WallAndFloor });

            //07
            mitd.Add("M07_01", new MenuItemData() { ButtonImgName = "btnM07_01", Atlas = "2", Name = "M07_01", RoomPos = RoomPosition.WallTile });
            mitd.Add("M07_02", new MenuItemData() { ButtonImgName = "btnM07_02", Atlas = "2", Name = "M07_02", RoomPos = RoomPosition.WallTile });
            mitd.Add("M07_03", new MenuItemData() { ButtonImgName = "btnM07_03", Atlas = "1", Name = "M07_03", RoomPos = RoomPosition.WallTile });
            mitd.Add("M07_04", new MenuItemData() { ButtonImgName = "btnM07_04", Atlas = "3", Name = "M07_04", RoomPos = RoomPosition.WallTile });
            mitd.Add("M07_05", new MenuItemData() { ButtonImgName = "btnM07_05", Atlas = "3", Name = "M07_05", RoomPos = RoomPosition.WallTile, Locked = true });
            mitd.Add("M07_06", new MenuItemData() { ButtonImgName = "btnM07_06", Atlas = "4", Name = "M07_06", RoomPos = RoomPosition.WallTile, Locked = true });
            mitd.Add("M07_07", new MenuItemData() { ButtonImgName = "btnM07_07", Atlas = "4", Name = "M07_07", RoomPos = RoomPosition.WallTile, Locked = true });
            mitd.Add("M07_08", new MenuItemData() { ButtonImgName = "btnM07_08", Atlas = "5", Name = "M07_08", RoomPos = RoomPosition.WallTile, Locked = true });
            mitd.Add("M07_09", new MenuItemData() { ButtonImgName = "btnM07_09", Atlas = "5", Name = "M07_09", RoomPos = RoomPosition.WallTile, Locked = true });
            mitd.Add("M07_10", new MenuItemData() { ButtonImgName = "btnM07_10", Atlas = "6", Name = "M07_10", RoomPos = RoomPosition.WallTile, Locked = true });
            mitd.Add("M07_11", new MenuItemData() { ButtonImgName = "btnM07_11", Atlas = "6", Name = "M07_11", RoomPos = RoomPosition.WallTile, Locked = true });

            //08
            mitd.Add("M08_01", new MenuItemData() { ButtonImgName = "btnM08_01", Atlas = "7", Name = "M08_01", RoomPos = RoomPosition.FloorCarpet });
            mitd.Add("M08_02", new MenuItemData() { ButtonImgName = "btnM08_02", Atlas = "7", Name = "M08_02", RoomPos = RoomPosition.FloorCarpet });
            mitd.Add("M08_03", new MenuItemData() { ButtonImgName = "btnM08_03", Atlas = "7", Name = "M08_03", RoomPos = RoomPosition.FloorCarpet });
            mitd.Add("M08_04", new MenuItemData() { ButtonImgName = "btnM08_04", Atlas = "7", Name = "M08_04", RoomPos = RoomPosition.FloorCarpet });
            mitd.Add("M08_05", new MenuItemData() { ButtonImgName = "btnM08_05", Atlas = "7", Name = "M08_05", RoomPos = RoomPosition.FloorCarpet, Locked = true });
            mitd.Add("M08_06", new MenuItemData() { ButtonImgName = "btnM08_06", Atlas = "8", Name = "M08_06", RoomPos = RoomPosition.FloorCarpet, Locked = true });
            mitd.Add("M08_07", new MenuItemData() { ButtonImgName = "btnM08_07", Atlas = "8", Name = "M08_07", RoomPos = RoomPosition.FloorCarpet, Locked = true });
            mitd.Add("M08_08", new MenuItemData() { ButtonImgName = "btnM08_08", Atlas = "8", Name = "M08_08", RoomPos = RoomPosition.FloorCarpet, Locked = true });
            mitd.Add("M08_09", new MenuItemData() { ButtonImgName = "btnM08_09", Atlas = "8", Name = "M08_09", RoomPos = RoomPosition.FloorCarpet, Locked = true });
            mitd.Add("M08_10", new MenuItemData() { ButtonImgName = "btnM08_10", Atlas = "8", Name = "M08_10", RoomPos = RoomPosition.FloorCarpet, Locked = true });
        }

        // This runs on every construction, not only the one that fills the table. Setting
        // bAllItemsUnlocked and then creating a MenuItems therefore clears every lock, including
        // the reward-gated ones just computed from nagrada.
        RefreshLocked();
    }
    #endregion

    /// <summary>
    /// Shared by every instance and static caller. Keys are "M", a two-digit menu, "_" and a
    /// two-digit slot, for example "M03_12". The table stays empty until the first MenuItems is
    /// built, and until then ReturnDollImage skips its lock update.
    /// </summary>
    public static Dictionary<string, MenuItemData> mitd = new Dictionary<string, MenuItemData>();
    /// <summary>
    /// When true, RefreshLocked clears every Locked flag and ReturnDollImage stops recomputing the
    /// M01 locks. This class only reads the flag, so a change takes effect at the next
    /// RefreshLocked call, which the constructor makes.
    /// </summary>
    public static bool bAllItemsUnlocked = false;

    /// <summary>
    /// Does nothing while bAllItemsUnlocked is false; it never sets a lock, it only clears them.
    /// </summary>
    public static void RefreshLocked()
    {
        if (bAllItemsUnlocked)
        {
            // The loop writes through the shared MenuItemData objects, so dictionaries already
            // returned by ReturmMenu see the cleared locks as well.
            foreach (KeyValuePair<string, MenuItemData> kvp in mitd)
                kvp.Value.Locked = false;
            // The call inside this log line runs after the loop and, with the flag set, leaves the
            // locks cleared.
            Debug.Log($"Trenutni daily rewards je : {MenuItems.ReturnDollImage()}");
        }
    }

    /// <summary>
    /// Builds a new dictionary holding every entry whose key starts with the menu prefix. The
    /// values are the same MenuItemData objects as in mitd, so editing one edits the catalogue. A
    /// menu with no entries, such as 9, gives an empty dictionary rather than null.
    /// </summary>
    public Dictionary<string, MenuItemData> ReturmMenu(int menu)
    {
        Dictionary<string, MenuItemData> returnList = new Dictionary<string, MenuItemData>();

        // PadLeft pads the menu number to two digits, so 3 gives "M03_"; without the padding, 3
        // would give "M3_" and match nothing. A number like 12 gives "M12_" and -1 gives "M-1_",
        // and neither matches any key in the table.
        string key = "M" + menu.ToString().PadLeft(2, '0') + "_";
        foreach (KeyValuePair<string, MenuItemData> kvp in mitd)
        {
            if (kvp.Key.StartsWith(key))
                returnList.Add(kvp.Key, kvp.Value);
        }

        return returnList;
    }

    /// <summary>
    /// Maps the daily reward level nagrada to the key of the M01 item that level unlocks, e.g. 4
    /// gives "M01_04". Any value outside 1 to 6 gives an empty string. As a side effect it
    /// recomputes the locks of M01_02 to M01_06, unless bAllItemsUnlocked has cleared them.
    /// </summary>
    public static string ReturnDollImage()
    {
        string napraviInResource = string.Empty;

        // nagrada is read once for the switch. With nagrada 0 the key is empty and the block below
        // locks all five gated items; with 7 the key is also empty but all five end up unlocked,
        // since 7 is not below any threshold.
        switch (DailyRewards.nagrada)
        {
            case 1:
                napraviInResource = "M01_01";
              break;
            case 2:
                napraviInResource = "M01_02";
                break;
            case 3:
                napraviInResource = "M01_03";
                break;
            case 4:
                napraviInResource = "M01_04";
                break;
            case 5:
                napraviInResource = "M01_05";
                break;
            case 6:
                napraviInResource = "M01_06";
                break;

        }

        // The count check keeps the indexers below from throwing KeyNotFoundException when this
        // runs before any MenuItems has been built. Skipping the block while bAllItemsUnlocked is
        // set keeps the locks that RefreshLocked cleared from coming back.
        if (mitd.Count > 0 && !bAllItemsUnlocked)
        {
            // Each comparison matches the one used at fill time, so after this call the gated
            // locks follow the current nagrada. For example, nagrada 5 leaves only M01_06 locked,
            // since 5 < 6 is the only comparison that holds.
            mitd["M01_02"].Locked = DailyRewards.nagrada < 2;
            mitd["M01_03"].Locked = DailyRewards.nagrada < 3;
            mitd["M01_04"].Locked = DailyRewards.nagrada < 4;
            mitd["M01_05"].Locked = DailyRewards.nagrada < 5;
            mitd["M01_06"].Locked = DailyRewards.nagrada < 6;
        }

        // The key is returned whether or not the lock update above ran.
        return napraviInResource;
    }
}

/// <summary>
/// A mutable record for one catalogue entry. Because it is a class, mitd and every dictionary from
/// ReturmMenu hold references to the same object.
/// </summary>
public class MenuItemData
{
    /// <summary>
    /// These string fields start as empty strings rather than null, so an entry that omits one
    /// still yields a string.
    /// </summary>
    public string ButtonImgName = string.Empty;
    public string Atlas = string.Empty;
    public string Name = string.Empty;

    /// <summary>
    /// Not initialised here; an entry that leaves it out gets the enum's zero value.
    /// </summary>
    public RoomPosition RoomPos;
    /// <summary>
    /// Defaults to unlocked. Entries in the table set it only when they start locked or are gated
    /// on the reward level.
    /// </summary>
    public bool Locked = false;

    public MenuItemData()
    {
    }
}
