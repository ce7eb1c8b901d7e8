/*
 * Runs each player job through the host. A test loads a scene with Load, types lines through
 * Program.Run as the console would, and asserts on the printed log, the saved PlayerPrefs and the
 * objects' texts and positions. The constructor captures Console output, reinstalls the scene
 * builder and wipes the save, so each test starts empty. PlayerPrefs, Input, the billing flag and
 * Console.SetOut are all process-wide, so parallel runs are turned off. Tests that flip a static
 * switch put it back in finally, so a failing assert cannot carry it into the next test.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, through the host's scenes and typed lines, then the rules the jobs rest on.
public class JobTests
{
    /// <summary>
    /// Collects everything Console.WriteLine and Debug.Log print during one test, so asserts can
    /// count sound lines or look for billing, analytics and ad lines.
    /// </summary>
    private readonly StringWriter log = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every one; DeleteAll also
    /// rewrites PlayerPrefs.txt in the working folder, so no save from an earlier test or run
    /// carries over.
    /// </summary>
    public JobTests()
    {
        Console.SetOut(log);
        Application.sceneBuilder = Scenes.Build;
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// LoadLevel only records the scene; Frame destroys the old objects, builds the new scene,
    /// wakes its roots and runs Start, so the loaded scene is in place when Load returns.
    /// </summary>
    private static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Application.Frame();
    }

    /// <summary>
    /// GameObject.Find gives null for a name with no active object, so a missing object fails here
    /// with a null reference, not with an assert message.
    /// </summary>
    private static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Tower items are named by their list index followed by the text EncryptManager.decode
    /// returns, so Tower(2) looks up "2hidden".
    /// </summary>
    private static TowerSelectionItem Tower(int index)
    {
        return Find<TowerSelectionItem>(index + "hidden");
    }

    /// <summary>
    /// The asserts read the confirm popup's state from its height: 0 while shown, 1000 once hidden.
    /// </summary>
    private static float PopupY()
    {
        return PopupConfirm.Instance.transform.localPosition.y;
    }

    /// <summary>
    /// Marks towers as bought without spending coins, so a test can start with owned towers.
    /// </summary>
    private static void Own(params string[] towerAnims)
    {
        foreach (string towerAnim in towerAnims)
        {
            GameSharedPref.SetTowerBuy(towerAnim);
        }
    }

    /// <summary>
    /// Loading the menu must print two sound lines; Split gives one more piece than there are
    /// separators, hence the minus one. Each button starts from a fresh menu, because a button's
    /// scene load replaces the menu.
    /// </summary>
    [Fact]
    public void MenuPlaysItsIntroAndItsButtonsLoadTheirScenes()
    {
        Load(Scenes.MENU_SCENE);
        Assert.Equal(2, log.ToString().Split("[sound]").Length - 1);
        var buttons = new[] { ("MenuManager OnClickPlayGame", Constants.GAME_SCENE), ("MenuManager OnClickButtonBackToWorld", Constants.WORLD_SCENE),
            ("MenuManager OnClickAddMoney", Constants.SHOP_SCENE), ("key Escape", "hidden") };
        foreach ((string line, string scene) in buttons)
        {
            Load(Scenes.MENU_SCENE);
            Program.Run(line);
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    /// <summary>
    /// The line has five words, so Show receives a Vector3. Tough is saved as mode 2 and moves on
    /// to the upgrade scene.
    /// </summary>
    [Fact]
    public void GameModePanelSlidesUpAndSavesTheChosenMode()
    {
        Load(Scenes.MENU_SCENE);
        Program.Run("PanelGameMode Show 0 0 0");
        Assert.Equal(-280, Find<UIGrid>("GridGameMode").transform.localPosition.y);
        Program.Run("PanelGameMode OnClickTough");
        Assert.Equal(2, PlayerPrefs.GetInt("mode"));
        Assert.Equal(Constants.UPGRADE_SCENE, Application.loadedLevelName);
    }

    /// <summary>
    /// Billing answers unpaid by default, so the first click keeps the 50 coins and opens the
    /// confirm popup, which Yes then closes. paid is reset in finally so later tests never see
    /// billing pay. The paid click adds Item1's 1000 coins: 50 + 1000 = 1050, shown as "1050$".
    /// </summary>
    [Fact]
    public void ShopAddsCoinsOnlyWhenBillingPays()
    {
        GameSharedPref.SetCoin(50);
        Load(Constants.SHOP_SCENE);
        Assert.Equal("50$", Find<UILabel>("Money").text);
        Assert.Equal("1000", GameObject.Find("Item1").transform.GetChild(0).GetComponent<UILabel>().text);
        Program.Run("Item1 OnClick");
        Assert.Equal(50, GameSharedPref.GetCoin());
        Assert.Equal(0, PopupY());
        Assert.Equal("hidden", PopupConfirm.Instance.txtMessage.text);
        Program.Run("PopupConfirm OnClickYes");
        InAppManager.Instance.paid = true;
        try
        {
            Program.Run("Item1 OnClick");
        }
        finally
        {
            InAppManager.Instance.paid = false;
        }
        Assert.Equal(1050, GameSharedPref.GetCoin());
        Assert.Equal("1050$", Find<UILabel>("Money").text);
        Assert.Equal("hidden1000hidden", PopupConfirm.Instance.txtMessage.text);
        Assert.Contains("[analytics] InAppSuccess", log.ToString());
        Program.Run("ShopManager OnClickBackToSelectionScene");
        Assert.Equal(Constants.UPGRADE_SCENE, Application.loadedLevelName);
    }

    /// <summary>
    /// With gun and tesla owned and only tesla equipped, the first three items must stand 100 apart
    /// on x. Owned towers hide their buy button, and only equipped ones are lit. Reloading after
    /// the skip must show no Tutorial object, which proves the skip was saved.
    /// </summary>
    [Fact]
    public void UpgradeSceneListsTowersByBuyCostAndPutsTheSavedOnesInTheSlots()
    {
        GameSharedPref.SetCoin(500);
        Own("gun", "tesla");
        GameSharedPref.SetTowerSelection("tesla");
        Load(Constants.UPGRADE_SCENE);
        Assert.Equal("500$", Find<UILabel>("Money").text);
        Assert.Equal(new[] { "Gun", "Tesla", "Laser", "Rocket", "Ice" }, Enumerable.Range(0, 5).Select(i => Tower(i).txtName.text));
        Assert.Equal(new[] { 0f, 100f, 200f }, Enumerable.Range(0, 3).Select(i => Tower(i).transform.localPosition.x));
        Assert.False(Tower(0).buttonBuy.activeSelf);
        Assert.Equal("gun", Tower(0).icon.spriteName);
        Assert.False(Tower(0).lightSelect.gameObject.activeSelf);
        Assert.True(Tower(1).lightSelect.gameObject.activeSelf);
        Assert.True(Tower(2).buttonBuy.activeSelf);
        Assert.Equal("laserhidden", Tower(2).icon.spriteName);
        Assert.Equal("tesla", Find<SelectionItem>("2").iconSprite.spriteName);
        Assert.Contains("[ads] banner", log.ToString());
        Program.Run("SelectionManager OnClickSkipTutorial");
        Load(Constants.UPGRADE_SCENE);
        Assert.Null(GameObject.Find("Tutorial"));
    }

    /// <summary>
    /// Buying the tower at index 1 with 120 coins leaves 20, so tesla costs 100 here. The buy also
    /// counts toward BuyTowers and puts tesla in slot "2". With only 20 coins the next buy spends
    /// nothing and loads the shop.
    /// </summary>
    [Fact]
    public void BuyingATowerTakesItsCostAndEquipsItElseOpensTheShop()
    {
        GameSharedPref.SetCoin(120);
        Load(Constants.UPGRADE_SCENE);
        Assert.NotNull(GameObject.Find("Tutorial"));
        Program.Run("1hidden OnButtonBuyClick");
        Assert.Equal(20, GameSharedPref.GetCoin());
        Assert.Equal("20$", Find<UILabel>("Money").text);
        Assert.True(GameSharedPref.IsTowerBuy("tesla"));
        Assert.Equal(1, PlayerPrefs.GetInt(AchivementManager.BuyTowers));
        Assert.Equal("tesla", Find<SelectionItem>("2").iconSprite.spriteName);
        Assert.True(GameSharedPref.IsTowerSelection("tesla"));
        Program.Run("2hidden OnButtonBuyClick");
        Assert.Equal(20, GameSharedPref.GetCoin());
        Assert.Equal(Constants.SHOP_SCENE, Application.loadedLevelName);
    }

    /// <summary>
    /// Gun holds the first slot, so tesla goes to slot "2", and that single equip meets the
    /// EquipTesla goal of 1. Clicking an equipped tower again opens the popup. Laser and rocket
    /// fill the remaining slots without a popup. Ice finds no free slot, so the popup opens and ice
    /// stays unequipped.
    /// </summary>
    [Fact]
    public void EquippingPutsABoughtTowerInTheFirstFreeSlotElseWarns()
    {
        Own("gun", "tesla", "laser", "rocket", "ice");
        GameSharedPref.SetTowerSelection("gun");
        Load(Constants.UPGRADE_SCENE);
        Program.Run("1hidden OnIconClick");
        Assert.Equal("tesla", Find<SelectionItem>("2").iconSprite.spriteName);
        Assert.True(Tower(1).lightSelect.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(AchivementManager.EquipTesla + "_done"));
        Program.Run("1hidden OnIconClick");
        Assert.Equal(0, PopupY());
        Program.Run("PopupConfirm OnClickYes");
        Program.Run("2hidden OnIconClick");
        Program.Run("3hidden OnIconClick");
        Assert.Equal(1000, PopupY());
        Program.Run("4hidden OnIconClick");
        Assert.Equal(0, PopupY());
        Assert.False(GameSharedPref.IsTowerSelection("ice"));
    }

    /// <summary>
    /// Clicking slot "1" renames it "z", hides its icon and unlights gun; tesla's slot moves to x 0
    /// and the emptied one moves right. With tesla the only tower left, clicking its slot leaves it
    /// equipped.
    /// </summary>
    [Fact]
    public void TakingATowerOutEmptiesItsSlotLastButKeepsTheLastTower()
    {
        Own("gun", "tesla");
        GameSharedPref.SetTowerSelection("gun");
        GameSharedPref.SetTowerSelection("tesla");
        Load(Constants.UPGRADE_SCENE);
        SelectionItem gunSlot = Find<SelectionItem>("1");
        Program.Run("1 OnClick");
        Assert.Equal("z", gunSlot.gameObject.name);
        Assert.False(gunSlot.iconSprite.gameObject.activeSelf);
        Assert.False(Tower(0).lightSelect.gameObject.activeSelf);
        Assert.False(GameSharedPref.IsTowerSelection("gun"));
        Assert.Equal(0, Find<SelectionItem>("2").transform.localPosition.x);
        Assert.True(gunSlot.transform.localPosition.x > 0);
        Program.Run("2 OnClick");
        Assert.True(Find<SelectionItem>("2").HasPut);
        Assert.True(GameSharedPref.IsTowerSelection("tesla"));
    }

    /// <summary>
    /// The second Show comes while the popup is still open and is ignored: the text stays "first"
    /// and only the No action runs. After the popup closes, a new Show works and Yes runs its own
    /// action.
    /// </summary>
    [Fact]
    public void ConfirmPopupRunsItsActionsAndIgnoresASecondShow()
    {
        Load(Scenes.MENU_SCENE);
        PopupConfirm popup = PopupConfirm.Instance;
        string done = "";
        popup.Show("title", "first", () => done += "yes", () => done += "no");
        popup.Show("title", "second", () => done += "other");
        Program.Run("PopupConfirm OnClickNo");
        Assert.Equal("first", popup.txtMessage.text);
        Assert.Equal("no", done);
        Assert.Equal(1000, PopupY());
        popup.Show("title", "again", () => done += "yes");
        Program.Run("PopupConfirm OnClickYes");
        Assert.Equal("noyes", done);
        popup.ChangePivotText(UIWidget.Pivot.Left);
        Assert.Equal(UIWidget.Pivot.Left, popup.txtMessage.pivot);
    }

    /// <summary>
    /// With music off, the music switch sits at 26.8 and the sound switch at -27.69, so -27.69
    /// marks on. Turning music on in the menu plays the home music. Sound is off by the time the
    /// log is cleared, and what follows must print exactly one vibrate line.
    /// </summary>
    [Fact]
    public void SettingsPopupShowsAndTogglesTheSavedSettings()
    {
        Load(Scenes.MENU_SCENE);
        SoundManager.Instance.MusicOff();
        Program.Run("PopupSettings Show");
        PopupSettings popup = PopupSettings.Instance;
        Assert.Equal(26.8f, popup.cangatMusic.localPosition.x);
        Assert.Equal(-27.69f, popup.cangatSound.localPosition.x);
        Program.Run("PopupSettings OnClickMusic");
        Assert.True(SoundManager.Instance.IsMusicOn);
        Assert.Equal(-27.69f, popup.cangatMusic.localPosition.x);
        Assert.Contains("[music] play " + Constants.HOME_MUSIC, log.ToString());
        Program.Run("PopupSettings OnClickSound");
        Assert.False(SoundManager.Instance.IsSoundOn);
        log.GetStringBuilder().Clear();
        Program.Run("PopupSettings OnClickAlway");
        Assert.True(SettingManager.Instance.IsAlways);
        Program.Run("PopupSettings OnClickVibrate");
        Assert.False(SettingManager.Instance.VibrateOn());
        Program.Run("PopupSettings OnClickVibrate");
        Assert.Equal("[device] vibrate" + Environment.NewLine, log.ToString());
    }

    /// <summary>
    /// Reset asks first: the coins stay 300 until Yes, then the wiped save reads 0.
    /// </summary>
    [Fact]
    public void ResetProgressWaitsForTheConfirmAndExitHidesTheMenuPopup()
    {
        GameSharedPref.SetCoin(300);
        Load(Scenes.MENU_SCENE);
        Program.Run("PopupSettings Show");
        Program.Run("PopupSettings OnClickResetProgress");
        Assert.Equal(300, GameSharedPref.GetCoin());
        Assert.Equal(Language.RESET_GAME, PopupConfirm.Instance.txtMessage.text);
        Program.Run("PopupConfirm OnClickYes");
        Assert.Equal(0, GameSharedPref.GetCoin());
        Program.Run("PopupSettings OnClickExit");
        Assert.Equal(1000, PopupSettings.Instance.transform.localPosition.y);
    }

    /// <summary>
    /// In the game scene the reset button's parent UIButton is disabled, and reset opens no popup.
    /// Exit without IsShow turns Root off, so Find no longer sees it. With IsShow set, Exit reopens
    /// the setting control's fade and group. IsShow is static, so it is reset in finally.
    /// </summary>
    [Fact]
    public void MainGameRefusesResetAndExitHidesTheRootOrReturnsToTheSettingControl()
    {
        Load(Constants.GAME_SCENE);
        Program.Run("PopupSettings Show");
        PopupSettings popup = PopupSettings.Instance;
        Assert.False(popup.buttonResetProgress.transform.parent.GetComponent<UIButton>().enabled);
        Program.Run("PopupSettings OnClickResetProgress");
        Assert.Equal(1000, PopupY());
        Program.Run("PopupSettings OnClickMusic");
        Program.Run("PopupSettings OnClickMusic");
        Assert.Contains("[music] play " + Constants.GAME_MUSIC, log.ToString());
        Program.Run("PopupSettings OnClickExit");
        Assert.Null(GameObject.Find("Root"));
        SettingControlManager.IsShow = true;
        try
        {
            Program.Run("PopupSettings Show");
            Program.Run("PopupSettings OnClickExit");
        }
        finally
        {
            SettingControlManager.IsShow = false;
        }
        Assert.True(SettingControlManager.Instance.fade.activeSelf);
        Assert.True(SettingControlManager.Instance.group.activeSelf);
        Assert.Equal(1000, popup.transform.localPosition.y);
    }

    /// <summary>
    /// BuyTowers has a goal of 3 and the check is count == goal. _done is checked before each add:
    /// it stays 0 through the first two adds and becomes 1 on the third.
    /// </summary>
    [Fact]
    public void AnAchievementIsDoneOnlyWhenItsCountReachesItsGoal()
    {
        for (int i = 1; i <= 3; i++)
        {
            Assert.Equal(0, PlayerPrefs.GetInt(AchivementManager.BuyTowers + "_done"));
            AchivementManager.Instance.AddObjectAndCheck(AchivementManager.BuyTowers);
        }
        Assert.Equal(1, PlayerPrefs.GetInt(AchivementManager.BuyTowers + "_done"));
    }
}
