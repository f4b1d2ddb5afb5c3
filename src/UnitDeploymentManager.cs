/*
 * Runs unit placement during the deployment phase. UI entries act as tools, and each command
 * either places the selected unit inside a zone or removes a placed one. Start subscribes to each
 * entry's Click and configures the entries for the current level, while clicking an entry makes it
 * the selected tool and leaves delete mode. TryExecuteCommand charges or refunds the matching
 * side's CashManager, records placed units in _placedObjects and raises UnitPlaced or UnitDeleted.
 * DeleteAll clears every placement and resets both sides' cash. Scene collaborators are found with
 * FindObjectOfType on first use and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Levels;
using UnityEngine;
#region

#endregion

public class UnitDeploymentManager : MonoBehaviour
{
        /// <summary>
        /// Ignores deployment max units count
        /// </summary>
        public bool ForceAllUnitsAvailiable;

        /// <summary>
        /// Called after unit has been schuccesfully placed
        /// </summary>
        public event Action<UnitDeploymentMark> UnitPlaced;

        /// <summary>
        /// Called after unit has been schuccesfully deleted
        /// </summary>
        public event Action<UnitDeploymentMark> UnitDeleted;

        public event Action<UnitEntryUI> UnitDeploymentSelected;

        /// <summary>
        /// Called after the selected tool has changed
        /// </summary>
        public event Action ToolChanged;

        public UnitConfigurationListSO UnitConfigurationListSo;

        private GameManager _gameManager;
        public GameManager GameManager
        {
            get
            {
                return _gameManager ?? (_gameManager = FindObjectOfType<GameManager>());
            }
        }

        private UnitDeploymentPanel _unitDeploymentPanel;
        public UnitDeploymentPanel UnitDeploymentPanel
        {
            get
            {
                return _unitDeploymentPanel ?? (_unitDeploymentPanel = FindObjectOfType<UnitDeploymentPanel>());
            }
        }

        public UnitEntryUI SelectedTool { get; private set; }

        public bool IsDeleteToolSelected { get; private set; }


        public Color ActiveEntryColorMark;

        private List<UnitEntryUI> _unitEntryUis;
        public List<UnitEntryUI> UnitEntryUis
        {
            // The true argument includes inactive children. The list is built once, so entries
            // added to the panel afterwards are not picked up.
            get { return _unitEntryUis ?? (_unitEntryUis = UnitDeploymentPanel.GetComponentsInChildren<UnitEntryUI>(true).ToList()); }
        }

        private List<UnitDeploymentZone> _deploymentZones;
        public List<UnitDeploymentZone> UnitDeploymentZones
        {
            get { return _deploymentZones ?? (_deploymentZones = FindObjectsOfType<UnitDeploymentZone>().ToList()); }
        }

        /// <summary>
        /// Only units created through CreateObject that carried a UnitDeploymentMark. The delete
        /// tool can remove only units found here.
        /// </summary>
        private readonly List<UnitDeploymentMark> _placedObjects = new List<UnitDeploymentMark>();

        private DeploymentUI _deploymentUI;
        public DeploymentUI DeploymentUI
        {
            get
            {
                return _deploymentUI ?? (_deploymentUI = FindObjectOfType<DeploymentUI>());
            }
        }

        private LevelConfiguration _levelConfiguration;
        public LevelConfiguration LevelConfiguration
        {
            get
            {
                return _levelConfiguration ?? (_levelConfiguration = FindObjectOfType<LevelConfiguration>());
            }
        }

        private DeploymentInfoUI _deploymentInfoUI;
        public DeploymentInfoUI DeploymentInfoUI
        {
            get
            {
                return _deploymentInfoUI ?? (_deploymentInfoUI = FindObjectOfType<DeploymentInfoUI>());
            }
        }

        private List<CashManager> _cashManagers;
        /// <summary>
        /// All CashManagers are cached on the first call. First throws InvalidOperationException
        /// when no manager has the requested side.
        /// </summary>
        public CashManager GetCashManager(int side)
        {
            if ((_cashManagers) == null)
                _cashManagers = FindObjectsOfType<CashManager>().ToList();

            return _cashManagers.First(x => x.Side == side);
        }

        private void Start()
        {
            // Routes every entry's click to X_Click, which makes that entry the active tool.
            UnitEntryUis.ForEach(x => { x.Click += X_Click; });

            var maxUnlockedLevel = GameStorageManager.MaxUnlockedLevel();
            // Passes the current level, the highest unlocked level and the ForceAllUnitsAvailiable
            // flag to the helper that sets up the entries.
            UnitDeploymentConfigurationHelper.Configure(UnitEntryUis, LevelConfiguration, UnitConfigurationListSo, LevelInfo.GetCurrentLevel(), maxUnlockedLevel, ForceAllUnitsAvailiable);
        }

        /// <summary>
        /// Marks every entry inactive before marking the clicked one active, so only one entry
        /// shows as active. It also clears delete mode and its UI mark, then raises
        /// UnitDeploymentSelected followed by ToolChanged.
        /// </summary>
        private void X_Click(UnitEntryUI entryUI)
        {
            IsDeleteToolSelected = false;
            UnitEntryUis.ForEach(x => { x.MarkInactive(); });
            SelectedTool = entryUI;
            entryUI.MarkActive();

            DeploymentUI.MarkDeleteToolInactive();
            IsDeleteToolSelected = false;

            if (UnitDeploymentSelected != null)
                UnitDeploymentSelected(entryUI);

            if (ToolChanged != null)
                ToolChanged();
        }

        /// <summary>
        /// Outside the Deployment game state every command is ignored.
        /// </summary>
        public void TryExecuteCommand(Vector3 position, Transform hitObj)
        {
            if (GameManager.GameState != GameStateEnum.Deployment)
                return;

            if (IsDeleteToolSelected)
            {
                // Searches from the hit object's root, so clicking any collider of a unit finds
                // that unit's mark.
                var deployment = hitObj.root.GetComponentInChildren<UnitDeploymentMark>();
                if (deployment == null)
                    return;

                // Matching by instance ID restricts deletion to units this manager placed.
                var selected = _placedObjects.FirstOrDefault(x => x.GetInstanceID() == deployment.GetInstanceID());
                if (selected == null)
                    return;

                // Refunds the price stored on the mark to its own side's manager, which may differ
                // from the side of the clicked zone, and lowers that side's unit count.
                var side = deployment.UnitCore.UnitMark.Side;
                var cashManager = GetCashManager(side);
                cashManager.AddCash(deployment.UnitEntryUI.Price);
                cashManager.UnitDeleted();

                _placedObjects.Remove(selected);

                // The event is raised before Destroy is called, so handlers still receive a live
                // mark.
                if (UnitDeleted != null)
                    UnitDeleted(deployment);

                Destroy(deployment.RootTransform.gameObject);
            }
            else
            {
                if (SelectedTool == null)
                    return;

                // A result of -1 means the point lies outside every deployment zone, so nothing is
                // placed.
                var side = GetSideFromPosition(position);
                if (side == -1)
                    return;

                // When the level forbids placing on both sides, a point inside any zone is charged
                // to and placed for side 1.
                if (LevelConfiguration.AllowPlaceUnitsBothSides == false)
                    side = 1;

                var cashManager = GetCashManager(side);
                // The checks run in this order: cash, prefab, then unit limit. Only the cash and
                // limit failures show a message.
                if(cashManager.EnoughtCash(SelectedTool.Price) == false)
                {
                    MessageBoxUI.ShowMessage("Not enought cash !", MessageTypeEnum.Warning);
                    return;
                }

                if (SelectedTool.Prefab == null)
                    return;

                if (cashManager.UnitsLeft == 0)
                {
                    MessageBoxUI.ShowMessage("Unit limit exceded !", MessageTypeEnum.Warning);
                    return;
                }

                // Cash and the unit count are updated before the object is created.
                cashManager.SpendCash(SelectedTool.Price);
                cashManager.UnitPlaced();

                CreateObject(SelectedTool, position, side);
            }
        }

        /// <summary>
        /// Returns the side of the first zone, in FindObjectsOfType order, whose bounds contain the
        /// point. That order decides the result when zones overlap.
        /// </summary>
        public int GetSideFromPosition(Vector3 pos)
        {
            var zone = UnitDeploymentZones.FirstOrDefault(x => x.PointsIsInBounds(pos));
            if (zone != null)
                return zone.Side;

            return -1;
        }

        /// <summary>
        /// Instantiates the prefab at the point with identity rotation. A prefab without a
        /// UnitDeploymentMark is logged and not tracked, and UnitPlaced is then raised with null.
        /// </summary>
        public void CreateObject(UnitEntryUI entryUI, Vector3 position, int side)
        {
            Transform unit = Instantiate(entryUI.Prefab, position, Quaternion.identity);
            var deployment = unit.GetComponentInChildren<UnitDeploymentMark>();
            if(deployment == null)
            {
                Debug.LogError(string.Format("No UnitDeploymentMark for unit {0}", unit.transform.name));
            }
            else
            {
                _placedObjects.Add(deployment);
                deployment.UnitCore.UnitMark.Side = side;
                deployment.RootTransform = unit;
                deployment.UnitEntryUI = entryUI;
                AlignUnitRotation(deployment, side);
            }
            
            if (UnitPlaced != null)
                UnitPlaced(deployment);
        }

        private void AlignUnitRotation(UnitDeploymentMark mark, int side)
        {
            // Units for side 1 are turned 180 degrees about Y. Other sides keep the identity
            // rotation.
            if (side == 1)
            {
                mark.RootTransform.localEulerAngles = new Vector3(0, 180, 0);
            }
        }

        /// <summary>
        /// Clears the tool and delete mode and raises ToolChanged, but leaves the delete tool's UI
        /// mark as it is.
        /// </summary>
        public void Deselect()
        {
            IsDeleteToolSelected = false;
            UnitEntryUis.ForEach(x => { x.MarkInactive(); });
            SelectedTool = null;

            if (ToolChanged != null)
                ToolChanged();
        }

        /// <summary>
        /// Raises UnitDeleted for each placed unit before destroying its root, then empties the
        /// list. Resetting managers 1 and 2 sets spent cash and placed units to zero, which refunds
        /// everything whatever the prices were.
        /// </summary>
        public void DeleteAll()
        {
            _placedObjects.ForEach(x =>
            {
                if (UnitDeleted != null)
                    UnitDeleted(x);

                Destroy(x.RootTransform.gameObject);
            });
            _placedObjects.Clear();

            var cashManagerSide1 = GetCashManager(1);
            var cashManagerSide2 = GetCashManager(2);

            if(cashManagerSide1 != null)
                cashManagerSide1.Reset();
            if (cashManagerSide2 != null)
                cashManagerSide2.Reset();

            DeploymentUI.MarkDeleteToolInactive();
            IsDeleteToolSelected = false;

            if (ToolChanged != null)
                ToolChanged();
        }

        /// <summary>
        /// Switches to delete mode: entries are marked inactive, the selected tool is cleared, and
        /// the delete tool's UI mark is shown.
        /// </summary>
        public void SelectDeleteTool()
        {
            IsDeleteToolSelected = true;
            UnitEntryUis.ForEach(x => { x.MarkInactive(); });
            SelectedTool = null;

            DeploymentUI.MarkDeleteToolActive();

            if (ToolChanged != null)
                ToolChanged();
        }
}
