/*
 * Creates the objects of a named scene in code: Build picks the scene by name, makes each
 * GameObject through Add (a new object, parented if a parent is given, with one component), then
 * fills the inspector fields the scene's scripts read. Helper methods make inactive holders
 * (Hidden), off-screen popups with position and alpha tweens (Popup), labels, sprites and levers.
 * Every scene the switch handles also gets a confirm popup at the end, while an unknown name only
 * logs and returns. The menu and main game scenes add the settings popup through Settings.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Rooster;

/// <summary>
/// Script Name: Scenes.cs
/// Script Function:
///     The host's part: builds each scene as its scene file would hold it, with the objects,
///     components, inspector fields and data that the scripts use.
/// </summary>
public static class Scenes
{
    public const string MENU_SCENE = "Menu";
    private static readonly Vector3 offScreen = new Vector3(0, 1000, 0);

    public static void Build(string name)
    {
        // Scene names come from MENU_SCENE and Constants; WORLD_SCENE has no case, so it falls to
        // default like any other name.
        switch (name)
        {
            case MENU_SCENE:
                Add<MenuManager>("MenuManager");
                // If AddComponent wakes the behaviour at once (the engine code does so while the
                // object is active and Application.loading is false), its Awake and OnEnable run
                // before the fields on the following lines are set.
                PanelGameMode panelGameMode = Add<PanelGameMode>("PanelGameMode");
                // The grid is a child of the game mode panel, so it is active only while the panel
                // is, and it sits 500 units below the panel in local space.
                panelGameMode.gridGameMode = Add<UIGrid>("GridGameMode", panelGameMode.gameObject);
                panelGameMode.gridGameMode.transform.localPosition = new Vector3(0, -500, 0);
                Settings();
                break;
            case Constants.UPGRADE_SCENE:
                Upgrade();
                break;
            case Constants.SHOP_SCENE:
                // The money label gets no parent, so it is a root object and not a child of the
                // shop manager.
                Add<ShopManager>("ShopManager").txtMoney = Label("Money", null);
                ShopItem("Item1", "coins_1000", 0.99f, 1000);
                ShopItem("Item2", "coins_5000", 3.99f, 5000);
                break;
            case Constants.GAME_SCENE:
                Add<GameContext>("GameContext").IsMainGame = true;
                // Root is its own root object, not a child of UIMainGameManager; HideRoot plays
                // this alpha tween in reverse and HideRootNotTween deactivates this object.
                Add<UIMainGameManager>("UIMainGameManager").tweenRoot = Add<TweenAlpha>("Root", null);
                SettingControlManager settingControl = Add<SettingControlManager>("SettingControlManager");
                // Fade and group start inactive under the setting control; ShowFade and ShowGroup
                // turn them on, and because their parent is active that SetActive call runs their
                // components' Awake and OnEnable.
                settingControl.fade = Hidden("Fade", settingControl.gameObject);
                settingControl.group = Hidden("Group", settingControl.gameObject);
                Add<TowerSound>("TowerSound");
                Settings();
                break;
            default:
                // Returning here also skips the confirm popup below.
                Console.WriteLine("The scene " + name + " is outside this code: an empty scene is loaded.");
                return;
        }
        // Popup has already added TweenAlpha and TweenPosition, so the GetComponent calls below
        // find them; calling them before Popup would give null.
        PopupConfirm popupConfirm = Popup<PopupConfirm>("PopupConfirm");
        popupConfirm.tweenAlpha = popupConfirm.GetComponent<TweenAlpha>();
        popupConfirm.tweenPosition = popupConfirm.GetComponent<TweenPosition>();
        popupConfirm.txtTitle = Label("Title", popupConfirm.gameObject);
        popupConfirm.txtMessage = Label("Message", popupConfirm.gameObject);
    }

    private static void Upgrade()
    {
        TowerConfig towerConfig = Add<TowerConfig>("TowerConfig");
        // towerAnim is also the save key: TowerConfig keeps a tower as equipped when
        // GameSharedPref finds selection_ plus its towerAnim set, for example selection_tesla, so
        // each entry needs its own towerAnim.
        towerConfig.towerList = new List<TowerAI>
        {
            Tower("Laser", "Burns a line of enemies", "laser", 30, 150, 3, TowerType.Laser),
            Tower("Gun", "Shoots the nearest enemy", "gun", 10, 0, 1, TowerType.Other),
            Tower("Tesla", "Shocks enemies around it", "tesla", 20, 100, 2, TowerType.Tesla),
            Tower("Rocket", "Hits enemies from afar", "rocket", 40, 250, 4, TowerType.Other),
            Tower("Ice", "Slows enemies down", "ice", 25, 400, 5, TowerType.Other)
        };
        SelectionManager selectionManager = Add<SelectionManager>("SelectionManager");
        GameObject manager = selectionManager.gameObject;
        selectionManager.txtMoney = Label("Money", manager);
        selectionManager.tutorial = new GameObject("Tutorial");
        selectionManager.gridTower = Add<UIGrid>("GridTower", manager);
        selectionManager.gridPutTower = Add<UIGrid>("GridPutTower", manager);
        selectionManager.selectionItemList = new List<SelectionItem>();
        // All four slots share the name z, so UIGrid.Reposition's ordinal sort keeps them in the
        // order they were added, because OrderBy is stable; with cellWidth 100 they land at x 0,
        // 100, 200 and 300.
        for (int i = 0; i < 4; i++)
        {
            SelectionItem selectionItem = Add<SelectionItem>("z", selectionManager.gridPutTower.gameObject);
            selectionItem.iconSprite = Sprite("Icon", selectionItem.gameObject);
            selectionItem.txtCost = Label("Cost", selectionItem.gameObject);
            // Icon and cost start hidden, so an empty slot shows neither.
            selectionItem.iconSprite.gameObject.SetActive(false);
            selectionItem.txtCost.gameObject.SetActive(false);
            selectionManager.selectionItemList.Add(selectionItem);
        }
        // The tower prefab: an asset, not shown in the scene.
        TowerSelectionItem prefab = Add<TowerSelectionItem>("Tower", Hidden("Prefabs", null));
        // Because its Prefabs parent is inactive, the tower is not active in hierarchy:
        // FindObjectOfType and GameObject.Find skip it and no Awake runs. NGUITools.AddChild
        // copies it as a root with activeSelf true, so the copy wakes and its fields point to the
        // copy's own children.
        GameObject tower = prefab.gameObject;
        prefab.txtName = Label("Name", tower);
        prefab.txtDescription = Label("Description", tower);
        prefab.txtCost = Label("Cost", tower);
        prefab.txtCostBuy = Label("CostBuy", tower);
        prefab.icon = Sprite("Icon", tower);
        prefab.khungicon = Sprite("Frame", tower);
        prefab.lightSelect = Sprite("Light", tower);
        prefab.lightSelect.gameObject.SetActive(false);
        prefab.buttonBuy = Add<UIButton>("Buy", tower).gameObject;
        selectionManager.towerPrefap = prefab;
    }

    private static void Settings()
    {
        PopupSettings popupSettings = Popup<PopupSettings>("PopupSettings");
        GameObject popup = popupSettings.gameObject;
        popupSettings.tweenAlpha = popupSettings.GetComponent<TweenAlpha>();
        popupSettings.tweenPosition = popupSettings.GetComponent<TweenPosition>();
        popupSettings.musicPosition = Lever("Music", popup);
        popupSettings.soundPosition = Lever("Sound", popup);
        // The lever's own transform is stored twice, once through the tween and once as
        // cangatMusic or cangatSound.
        popupSettings.cangatMusic = popupSettings.musicPosition.transform;
        popupSettings.cangatSound = popupSettings.soundPosition.transform;
        // Listed in the order of the grid values SettingManager saves: 0 hide, 1 drag, 2 always.
        popupSettings.gridList = new List<UISprite> { Sprite("GridHide", popup), Sprite("GridDrag", popup), Sprite("GridAlways", popup) };
        popupSettings.buttonVibrate = Sprite("Vibrate", popup);
        // The reset icon is a child of the button object, not the button object itself.
        GameObject resetProgress = Add<UIButton>("ResetProgress", popup).gameObject;
        resetProgress.AddComponent<UIButtonScale>();
        popupSettings.buttonResetProgress = Sprite("ResetIcon", resetProgress);
    }

    private static GameObject Hidden(string name, GameObject parent)
    {
        GameObject item = new GameObject(name);
        // A null parent leaves the object at the root.
        item.transform.parent = parent?.transform;
        // Deactivated after parenting; anything added under it later is inactive in hierarchy and
        // is not woken.
        item.SetActive(false);
        return item;
    }

    private static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // The new() constraint mirrors the one on AddComponent in the engine code.
        GameObject item = new GameObject(name);
        item.transform.parent = parent?.transform;
        return item.AddComponent<T>();
    }

    private static UILabel Label(string name, GameObject parent)
    {
        return Add<UILabel>(name, parent);
    }

    private static UISprite Sprite(string name, GameObject parent)
    {
        return Add<UISprite>(name, parent);
    }

    // A popup waits off screen and slides in with its tweens.
    private static T Popup<T>(string name) where T : Component, new()
    {
        T popup = Add<T>(name);
        // Start and from are both offScreen, and to keeps (0, 0, 0): at the next Update,
        // PlayForward moves the popup to (0, 0, 0) and PlayReverse puts it back at (0, 1000, 0).
        popup.transform.localPosition = offScreen;
        popup.gameObject.AddComponent<TweenPosition>().from = offScreen;
        // TweenAlpha keeps its defaults, from 0 and to 1.
        popup.gameObject.AddComponent<TweenAlpha>();
        return popup;
    }

    // A lever of the settings popup: forward turns it off.
    private static TweenPosition Lever(string name, GameObject parent)
    {
        // PlayForward sets localPosition to (26.8, -3.41, 0) and PlayReverse sets it to (-27.69,
        // -3.41, 0); only x differs.
        TweenPosition lever = Add<TweenPosition>(name, parent);
        lever.from = new Vector3(-27.69f, -3.41f, 0);
        lever.to = new Vector3(26.8f, -3.41f, 0);
        return lever;
    }

    private static void ShopItem(string name, string sku, float money, int cost)
    {
        // Each item is a root object holding sku, money and cost exactly as passed.
        ShopItem shopItem = Add<ShopItem>(name);
        shopItem.sku = sku;
        shopItem.money = money;
        shopItem.cost = cost;
        // Both labels are children of the item, named through EncryptManager.decode, and are kept
        // in no field.
        Label(EncryptManager.decode("Ig1aOQcHSxg="), shopItem.gameObject);
        Label(EncryptManager.decode("Ig1aNwcaWg=="), shopItem.gameObject);
    }

    private static TowerAI Tower(string towerName, string description, string towerAnim, int cost, float buyCost, int iconImage, TowerType towerType)
    {
        // A plain data object, not a component, so nothing is added to the scene.
        return new TowerAI { towerName = towerName, description = description, towerAnim = towerAnim, cost = cost, buyCost = buyCost, iconImage = iconImage, towerType = towerType };
    }
}
