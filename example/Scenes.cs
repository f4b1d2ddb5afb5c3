/*
 * Builds each scene by creating named GameObjects, adding components and wiring their fields and
 * button listeners, then registers one builder per scene name so that loading the name runs it.
 * The main scene holds the level select and the god mode panel. A level holds a top-down camera,
 * ground, the managers, deployment and end UI, music, the unit prefabs and the enemy spearmen. The
 * small helpers create objects under an optional parent, and panels from Panel start inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the scene files would hold them, and registered with the
/// stand-in's SceneManager: "MainScene" and "Level0" to "Level29".
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("MainScene", BuildMainScene);
        // One scene per level, named Level0 up to Level(LevelCount - 1).
        for (var i = 0; i < GameStorageManager.LevelCount; i++)
        {
            // Copies the loop variable so each lambda captures its own level. Without the copy,
            // every lambda would share i and build level LevelCount.
            var level = i;
            SceneManager.Register("Level" + level, () => { BuildLevel(level); });
        }
    }

    public static void BuildMainScene()
    {
        AddCamera();
        Add<EventSystem>("EventSystem", null);
        AddMessageBox();

        var levelSelect = Add<LevelSelectUI>("LevelSelect", null);
        // The panel starts hidden until Play calls Show.
        levelSelect.Panel = Panel("LevelSelectPanel", null);
        levelSelect.Grid = Add<ScrollableGrid>("Grid", levelSelect.Panel);
        levelSelect.Grid.NextButton = AddButton("Next", levelSelect.Panel, "Next", levelSelect.Grid.ScrollToNext);
        levelSelect.Grid.PrevButton = AddButton("Prev", levelSelect.Panel, "Prev", levelSelect.Grid.ScrollToPrev);
        AddButton("Close", levelSelect.Panel, "Close", levelSelect.Hide);
        // This entry is a template: LevelSelectUI.Show instantiates one copy per level under the
        // grid.
        levelSelect.EntryPrefab = Add<LevelEntryUI>("LevelEntry", null);
        levelSelect.EntryPrefab.gameObject.IsPrefab = true;
        levelSelect.EntryPrefab.LockedSprite = new Sprite { name = "locked" };
        levelSelect.EntryPrefab.UnlockedSprite = new Sprite { name = "playable" };
        Add<Text>("Number", levelSelect.EntryPrefab.transform);
        levelSelect.EntryPrefab.LockedImage = Add<Image>("Lock", levelSelect.EntryPrefab.transform);
        // Play opens the level select; Host.Click can reach it by its name or by its label text.
        AddButton("Play", null, "Play", levelSelect.Show);

        var godMode = Add<GodModeUI>("GodMode", null);
        // Created with no label and no listener; GodModeUI gets this and the panel's buttons
        // through its fields.
        godMode.EnableGodCaller = AddButton("GodModeCaller", null, null, null);
        godMode.GodModePanel = Panel("GodModePanel", null);
        AddText("GodModeTitle", godMode.GodModePanel, "God mode");
        godMode.GodModePassInput = Add<InputField>("GodModePassword", godMode.GodModePanel);
        godMode.GodModeAcceptButton = AddButton("GodModeAccept", godMode.GodModePanel, "Accept", null);
        godMode.ClosePanelButton = AddButton("GodModeClose", godMode.GodModePanel, "Close", null);
    }

    public static void BuildLevel(int level)
    {
        // The camera sits 20 units above the origin, pitched 90 degrees to look straight down.
        // Orthographic size 10 is half the view height, so it shows 20 units of ground.
        var camera = AddCamera();
        camera.transform.position = new Vector3(0, 20, 0);
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.orthographicSize = 10;
        Add<EventSystem>("EventSystem", null);
        // A 40 by 1 by 40 box centred at y = -0.5 has its top face at y = 0, where units stand.
        var ground = Add<Collider>("Ground", null);
        ground.size = new Vector3(40, 1, 40);
        ground.transform.position = new Vector3(0, -0.5f, 0);

        Add<ScriptManager>("ScriptManager", null);
        var gameManager = Add<GameManager>("GameManager", null);
        var deploymentPanel = Panel("DeploymentPanel", null);
        Add<UIMasterControl>("UIMasterControl", null).DeploymentPanel = deploymentPanel;
        Add<UnitManager>("UnitManager", null);
        Add<Clicker>("Clicker", null);
        Add<InputManager>("InputManager", null);
        var deploymentManager = Add<UnitDeploymentManager>("UnitDeploymentManager", null);
        deploymentManager.ActiveEntryColorMark = Color.yellow;
        deploymentManager.UnitConfigurationListSo = new UnitConfigurationListSO();
        // The Archer becomes available only from level 2. The other two are available from the
        // start.
        deploymentManager.UnitConfigurationListSo.UnitsConfigurations = new List<UnitConfigurationEntrySO>
        {
            new UnitConfigurationEntrySO { UnitType = UnitTypeEnum.Spearman, Name = "Spearman", Price = 30, Damage = 100, AvailableFromLevel = 0 },
            new UnitConfigurationEntrySO { UnitType = UnitTypeEnum.Catapult, Name = "Catapult", Price = 50, Damage = 100, AvailableFromLevel = 0 },
            new UnitConfigurationEntrySO { UnitType = UnitTypeEnum.Archer, Name = "Archer", Price = 40, Damage = 50, AvailableFromLevel = 2 }
        };
        // Side 1 is blue and side 2 is red. DeploymentInfoUI keeps its default Side 1, so it shows
        // the blue side.
        Add<CashManager>("CashManagerBlue", null).Side = 1;
        Add<CashManager>("CashManagerRed", null).Side = 2;
        var configuration = Add<LevelConfiguration>("LevelConfiguration", null);
        configuration.LevelCash = 150;
        configuration.MaxUnitCount = 5;
        // The blue zone is centred at z = 5 and the red zone at z = -5. The enemy loop below
        // places its spearmen at z = -5.
        AddZone("BlueZone", 1, 5);
        AddZone("RedZone", 2, -5);

        // These prefabs are built before the unit panel because their entries use them, and the
        // enemy loop reuses the spearman.
        var spearman = BuildUnitPrefab("Spearman", UnitTypeEnum.Spearman);
        var catapult = BuildUnitPrefab("Catapult", UnitTypeEnum.Catapult);
        var unitPanel = Add<UnitDeploymentPanel>("UnitDeploymentPanel", deploymentPanel);
        var unitGrid = Add<ScrollableGrid>("UnitGrid", unitPanel.transform);
        unitGrid.AutoAssignChildren = true;
        unitGrid.gameObject.AddComponent<UnitDeploymentFilter>();
        AddUnitEntry(unitGrid.transform, UnitTypeEnum.Spearman, spearman);
        AddUnitEntry(unitGrid.transform, UnitTypeEnum.Catapult, catapult);
        // The archer prefab is used only by its entry, so it is built inline.
        AddUnitEntry(unitGrid.transform, UnitTypeEnum.Archer, BuildUnitPrefab("Archer", UnitTypeEnum.Archer));

        var deploymentUi = Add<DeploymentUI>("DeploymentUI", deploymentPanel);
        AddButton("StartBattle", deploymentUi.transform, "Start battle", () => { gameManager.TryStartBattle(false); });
        AddButton("DeleteTool", deploymentUi.transform, "Delete", deploymentManager.SelectDeleteTool);
        AddButton("DeleteAll", deploymentUi.transform, "Delete all", deploymentManager.DeleteAll);
        AddButton("Deselect", deploymentUi.transform, "Deselect", deploymentManager.Deselect);
        // The mark starts hidden; DeploymentUI.MarkDeleteToolActive shows it.
        deploymentUi.DeleteToolMark = AddText("DeleteToolMark", deploymentUi.transform, "Delete tool on").transform;
        deploymentUi.DeleteToolMark.gameObject.SetActive(false);
        var info = Add<DeploymentInfoUI>("DeploymentInfo", deploymentPanel);
        // These start empty. DeploymentInfoUI.Refresh fills them when it starts.
        info.CashText = AddText("Cash", info.transform, "");
        info.UnitsText = AddText("Units", info.transform, "");

        // Each scene gets its own message box, so MessageBoxUI.ShowMessage finds one here instead
        // of only logging.
        AddMessageBox();
        var endWindow = Add<EndWndUI>("EndWindow", null);
        endWindow.MainPanelTransform = Panel("EndPanel", null);
        endWindow.TitleText = AddText("Title", endWindow.MainPanelTransform, "");
        endWindow.ConfinueButton = AddButton("Continue", endWindow.MainPanelTransform, "Continue", null);
        endWindow.RestartButton = AddButton("Restart", endWindow.MainPanelTransform, "Restart", null);
        // The unlock-for-ad button starts hidden.
        endWindow.BtnUnlockForAd = AddButton("UnlockForAd", endWindow.MainPanelTransform, "Unlock for ad", null);
        endWindow.BtnUnlockForAd.gameObject.SetActive(false);

        var music = Add<BattleMusic>("BattleMusic", null);
        music.gameObject.AddComponent<AudioSource>();
        music.DeploymentAudioClip = new AudioClip { name = "DeploymentMusic" };
        music.BattleAudioClip = new AudioClip { name = "BattleMusic" };
        // CannonScript finds this object with FindObjectOfType to make its projectiles ignore
        // character colliders.
        Add<CollistionIgnorer>("CollistionIgnorer", null);

        // The enemy stands in the red zone, more of it on later levels.
        for (var i = 0; i <= level / 2; i++)
        {
            // The count is level / 2 + 1 in integer division, and x = 2i - level / 2 centres the
            // row. For level 5, level / 2 = 2, giving three spearmen at x = -2, 0 and 2. For level
            // 0 there is one spearman at x = 0.
            var enemy = Object.Instantiate(spearman, new Vector3(i * 2 - level / 2, 0, -5), Quaternion.identity);
            // Only the copies are set to side 2; the spearman prefab keeps its own Side.
            enemy.GetComponent<UnitMark>().Side = 2;
        }
    }

    /// <summary>
    /// A unit: its root with the unit's scripts and collider, a ragdoll of body parts under it and,
    /// for a catapult, a cannon firing stones, otherwise a spear pinned to the right hand.
    /// </summary>
    public static Transform BuildUnitPrefab(string name, UnitTypeEnum type)
    {
        var root = new GameObject(name) { IsPrefab = true };
        root.AddComponent<UnitCore>().UnitType = type;
        root.AddComponent<UnitMark>();
        root.AddComponent<Health>();
        root.AddComponent<UnitDeploymentMark>();
        root.AddComponent<UnitControllerBase>();
        root.AddComponent<UnitControl>();
        // The AI is kept so the catapult branch can set its stopping distance.
        var ai = root.AddComponent<TabsAIMelee>();
        var skin = root.AddComponent<UnitSideSkin>();
        skin.Side1Material = new Material { name = "Blue" };
        skin.Side2Material = new Material { name = "Red" };
        // The character collider is 0.6 by 1.8 by 0.6.
        root.AddComponent<Collider>().size = new Vector3(0.6f, 1.8f, 0.6f);
        Add<SkinnedMeshRenderer>("Body", root.transform);

        var ragdoll = Add<RagdollManager>("Ragdoll", root.transform);
        ragdoll.gameObject.AddComponent<RootMotion.Dynamics.PuppetMaster>();
        // Nine parts are built. Only the right hand is kept, because the spear pins to it.
        AddPart(ragdoll.transform, BodyPartTypeEnum.Head, new Vector3(0, 1.65f, 0), new Vector3(0.25f, 0.25f, 0.25f));
        AddPart(ragdoll.transform, BodyPartTypeEnum.Spine, new Vector3(0, 1.25f, 0), new Vector3(0.5f, 0.5f, 0.3f));
        AddPart(ragdoll.transform, BodyPartTypeEnum.Pelvis, new Vector3(0, 0.9f, 0), new Vector3(0.4f, 0.2f, 0.3f));
        AddPart(ragdoll.transform, BodyPartTypeEnum.ThighL, new Vector3(-0.12f, 0.6f, 0), new Vector3(0.15f, 0.4f, 0.15f));
        AddPart(ragdoll.transform, BodyPartTypeEnum.ThighR, new Vector3(0.12f, 0.6f, 0), new Vector3(0.15f, 0.4f, 0.15f));
        AddPart(ragdoll.transform, BodyPartTypeEnum.CalfL, new Vector3(-0.12f, 0.2f, 0), new Vector3(0.15f, 0.4f, 0.15f));
        AddPart(ragdoll.transform, BodyPartTypeEnum.CalfR, new Vector3(0.12f, 0.2f, 0), new Vector3(0.15f, 0.4f, 0.15f));
        AddPart(ragdoll.transform, BodyPartTypeEnum.UpperArmL, new Vector3(-0.35f, 1.3f, 0), new Vector3(0.12f, 0.35f, 0.12f));
        var hand = AddPart(ragdoll.transform, BodyPartTypeEnum.HandR, new Vector3(0.35f, 1.2f, 0.3f), new Vector3(0.1f, 0.1f, 0.1f));

        if (type == UnitTypeEnum.Catapult)
        {
            // The catapult stops 6 units short of its target and gets a cannon instead of a spear.
            ai.StoppingDistance = 6f;
            var cannon = root.AddComponent<CannonAnimator>().CannonScript;
            // CannonScript fires from the muzzle's position along its forward axis. The muzzle
            // sits 1.25 up and 1 forward from the root.
            cannon.Muzzle = new GameObject("Muzzle").transform;
            cannon.Muzzle.SetParent(root.transform);
            cannon.Muzzle.localPosition = new Vector3(0, 1.25f, 1f);
            var stone = new GameObject("Stone") { IsPrefab = true };
            stone.AddComponent<Collider>().size = new Vector3(0.3f, 0.3f, 0.3f);
            // Gravity is off, so the stone keeps the straight velocity CannonScript gives it.
            // ProjectileScript damages the first body part it hits.
            stone.AddComponent<Rigidbody>().useGravity = false;
            stone.AddComponent<ProjectileScript>();
            cannon.ProjectilePrefab = stone.transform;
            // The catapult returns here, so it gets no spear.
            return root.transform;
        }

        // The spear is placed 1.25 up and 0.6 forward, and is tied to the right hand by both
        // ConnectedRagdollElement and the WeaponPin.
        var weapon = Add<WeaponScript>("Spear", root.transform);
        weapon.transform.localPosition = new Vector3(0, 1.25f, 0.6f);
        weapon.ConnectedRagdollElement = hand.transform;
        weapon.gameObject.AddComponent<Collider>().size = new Vector3(0.1f, 0.1f, 0.8f);
        weapon.gameObject.AddComponent<Rigidbody>().useGravity = false;
        weapon.gameObject.AddComponent<FixedJoint>();
        weapon.gameObject.AddComponent<WeaponPin>().PinTo = hand.transform;
        return root.transform;
    }

    private static ElementHealth AddPart(Transform ragdoll, BodyPartTypeEnum type, Vector3 position, Vector3 size)
    {
        // Each part object is named after its enum value, for example "HandR".
        var part = Add<ElementHealth>(type.ToString(), ragdoll);
        part.BodyPartTypeType = type;
        part.transform.localPosition = position;
        part.gameObject.AddComponent<Collider>().size = size;
        return part;
    }

    private static void AddUnitEntry(Transform grid, UnitTypeEnum type, Transform prefab)
    {
        // Entries are named after the unit type, for example "SpearmanEntry".
        var entry = Add<UnitEntryUI>(type + "Entry", grid);
        entry.UnitType = type;
        entry.Prefab = prefab;
        entry.BackgroundImage = entry.gameObject.AddComponent<Image>();
        entry.NameText = AddText("Name", entry.transform, "");
        entry.PriceText = AddText("Price", entry.transform, "");
        entry.LockedMark = AddText("Locked", entry.transform, "Locked").transform;
    }

    private static void AddZone(string name, int side, float z)
    {
        var zone = Add<UnitDeploymentZone>(name, null);
        zone.Side = side;
        zone.transform.position = new Vector3(0, 0, z);
        // The renderer's 12 by 1 by 4 size gives the zone's extent around its centre.
        zone.gameObject.AddComponent<Renderer>().size = new Vector3(12, 1, 4);
    }

    private static Camera AddCamera()
    {
        return Add<Camera>("Main Camera", null);
    }

    private static void AddMessageBox()
    {
        var messageBox = Add<MessageBoxUI>("MessageBox", null);
        messageBox.Panel = Panel("MessagePanel", null);
        messageBox.MessageText = AddText("Message", messageBox.Panel, "");
    }

    private static T Add<T>(string name, Transform parent) where T : Component
    {
        var gameObject = new GameObject(name);
        // With false the object keeps its local transform under the new parent. A null parent
        // leaves it at the scene root.
        gameObject.transform.SetParent(parent, false);
        return gameObject.AddComponent<T>();
    }

    private static Transform Panel(string name, Transform parent)
    {
        // The panel is a bare object with no component, and it starts inactive.
        var panel = new GameObject(name).transform;
        panel.SetParent(parent, false);
        panel.gameObject.SetActive(false);
        return panel;
    }

    private static Text AddText(string name, Transform parent, string text)
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    private static Button AddButton(string name, Transform parent, string label, UnityEngine.Events.UnityAction onClick)
    {
        var button = Add<Button>(name, parent);
        // The label child lets Host.Click find a button by its text when the name does not match.
        // A null label or listener is simply skipped.
        if (label != null) AddText("Label", button.transform, label);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }
}
