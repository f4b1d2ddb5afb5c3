/*
 * Holds the game state and decides when deployment may turn into battle. The scene managers are
 * found on first property access and then cached. Each assignment of GameState raises
 * GameStateChanged with the new value, so listeners learn when battle begins. Awake shows the
 * deployment UI, and TryStartBattle either forces battle or first checks that enough units were
 * placed, showing a warning when they were not.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private UnitManager _unitManager;
    private LevelConfiguration _levelConfiguration;
    private UIMasterControl _uiMasterControl;
    private UnitDeploymentManager _unitDeploymentManager;

    /// <summary>
    /// Each accessor searches the scene once with FindObjectOfType and reuses the result, so the
    /// managers may sit anywhere in the scene.
    /// </summary>
    public UnitManager UnitManager { get { return _unitManager ?? (_unitManager = FindObjectOfType<UnitManager>()); } }
    public LevelConfiguration LevelConfiguration { get { return _levelConfiguration ?? (_levelConfiguration = FindObjectOfType<LevelConfiguration>()); } }
    public UIMasterControl UIMasterControl { get { return _uiMasterControl ?? (_uiMasterControl = FindObjectOfType<UIMasterControl>()); } }
    public UnitDeploymentManager UnitDeploymentManager { get { return _unitDeploymentManager ?? (_unitDeploymentManager = FindObjectOfType<UnitDeploymentManager>()); } }

    private GameStateEnum _gameState;

    public GameStateEnum GameState
    {
        get
        {
            return _gameState;
        }
        private set
        {
            _gameState = value;
            // Listeners are called on every assignment, even when the value is unchanged.
            if (GameStateChanged != null) GameStateChanged(value);
        }
    }

    public event Action<GameStateEnum> GameStateChanged;

    private void Awake()
    {
        UIMasterControl.ShowDeploymenUI();
    }

    /// <summary>
    /// With force set, the placement checks are skipped entirely.
    /// </summary>
    public void TryStartBattle(bool force)
    {
        if (force)
        {
            GameState = GameStateEnum.Battle;
        }
        else
        {
            // When both sides may be placed, sides 1 and 2 each need at least one unit. Otherwise
            // only the count of units side 1 has placed is checked.
            if (LevelConfiguration.AllowPlaceUnitsBothSides)
            {
                var blue = UnitManager.GetUnitFromSide(1);
                var red = UnitManager.GetUnitFromSide(2);

                if (blue.Count == 0)
                {
                    MessageBoxUI.ShowMessage("Place at least one blue team unit to start battle !", MessageTypeEnum.Warning);
                }
                else if (red.Count == 0)
                {
                    MessageBoxUI.ShowMessage("Place at least one red team unit to start battle !", MessageTypeEnum.Warning);
                }
                else
                {
                    GameState = GameStateEnum.Battle;
                }
            }
            else
            {
                var side = UnitDeploymentManager.GetCashManager(1);

                if (side.UnitsPlaced > 0)
                {
                    GameState = GameStateEnum.Battle;
                }
                else
                {
                    MessageBoxUI.ShowMessage("You must place at least one unit !", MessageTypeEnum.Warning);
                }
            }
        }
    }
}
