/*
 * Checks the static MenuItems catalogue: that it is built once, that a section hands out the
 * shared items whose keys carry its number, and how DailyRewards.nagrada and bAllItemsUnlocked set
 * the locks. Dispose turns unlock-all off again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MenuItemsTests : IDisposable
{
    /// <summary>
    /// These are the dolls whose locks follow the daily reward level. M01_0n is unlocked once
    /// nagrada reaches n, so level 3 frees M01_02 and M01_03.
    /// </summary>
    static readonly string[] dolls = { "M01_02", "M01_03", "M01_04", "M01_05", "M01_06" };

    // The catalogue is static: each test starts with none, so that the first construction is its own.
    public MenuItemsTests()
    {
        MenuItems.mitd.Clear();
        DailyRewards.nagrada = 0;
    }

    public void Dispose()
    {
        MenuItems.bAllItemsUnlocked = false;
    }

    static bool[] DollLocks() => dolls.Select(key => MenuItems.mitd[key].Locked).ToArray();

    static string[] LockedKeys() => MenuItems.mitd.Where(item => item.Value.Locked).Select(item => item.Key).ToArray();

    [Fact]
    public void BuildsTheCatalogueOnceAndHandsOutASectionsOwnItems()
    {
        MenuItems menu = new MenuItems();
        new MenuItems();
        Assert.Equal(99, MenuItems.mitd.Count);

        Dictionary<string, MenuItemData> section = menu.ReturmMenu(3);
        Assert.Equal(Enumerable.Range(1, 30).Select(i => $"M03_{i:00}"), section.Keys);
        MenuItemData item = section["M03_11"];
        Assert.Equal(("btnM03_11", "9", "9_1", RoomPosition.Ceiling, true), (item.ButtonImgName, item.Atlas, item.Name, item.RoomPos, item.Locked));
        Assert.Same(MenuItems.mitd["M03_11"], item);
        Assert.Empty(menu.ReturmMenu(9));
    }

    [Fact]
    public void DailyRewardLevelPicksTheDollAndUnlocksTheDollsUpToIt()
    {
        DailyRewards.nagrada = 2;
        // ReturnDollImage gives M01_0n for level n, and nothing once the level is past the last
        // doll.
        Assert.Equal("M01_02", MenuItems.ReturnDollImage());

        DailyRewards.nagrada = 3;
        new MenuItems();
        Assert.Equal(new[] { false, false, true, true, true }, DollLocks());

        DailyRewards.nagrada = 5;
        // There is no new construction here, yet the locks already follow level 5 once
        // ReturnDollImage has run.
        Assert.Equal("M01_05", MenuItems.ReturnDollImage());
        Assert.Equal(new[] { false, false, false, false, true }, DollLocks());

        DailyRewards.nagrada = 7;
        Assert.Equal("", MenuItems.ReturnDollImage());
        Assert.Equal(new[] { false, false, false, false, false }, DollLocks());
    }

    [Fact]
    public void UnlockAllClearsEveryLockAboveTheDailyRewardToo()
    {
        DailyRewards.nagrada = 4;
        new MenuItems();
        string[] locked = LockedKeys();
        // RefreshLocked at an unchanged level keeps the same locks.
        MenuItems.RefreshLocked();
        Assert.Equal(locked, LockedKeys());

        MenuItems.bAllItemsUnlocked = true;
        new MenuItems();
        Assert.Empty(LockedKeys());
    }
}
