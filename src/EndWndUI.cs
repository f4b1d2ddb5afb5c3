/*
 * Shows the end-of-battle panel once UnitManager reports victory or stalemate, choosing the title
 * and which buttons appear, and records unlocked levels through GameStorageManager. After a defeat
 * in a level not yet unlocked, a rewarded ad can unlock it instead. Restart reloads the current
 * scene, and Continue loads the main scene with LevelPersistent.OpenLevelSelect set.
 */
using Assets.Scripts.Levels;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndWndUI : MonoBehaviour
{
    public Transform MainPanelTransform;
    public Text TitleText;
    public Button ConfinueButton;
    public Button RestartButton;
    public Button BtnUnlockForAd;

    /// <summary>
    /// Set by the first Restart or Continue so further clicks are ignored while the scene loads.
    /// </summary>
    private bool _loadingSw;
    private UnitManager _unitManager;
    private LevelConfiguration _levelConfiguration;

    public UnitManager UnitManager
    {
        get { return _unitManager ?? (_unitManager = FindObjectOfType<UnitManager>()); }
    }

    public LevelConfiguration LevelConfiguration
    {
        get { return _levelConfiguration ?? (_levelConfiguration = FindObjectOfType<LevelConfiguration>()); }
    }

    void Start()
    {
        UnitManager.StaleMate += UnitManager_StaleMate;
        UnitManager.Victory += UnitManager_Victory;
        
        ConfinueButton.onClick.AddListener(ConfigurationClick);
        RestartButton.onClick.AddListener(RestartClick);
        BtnUnlockForAd.onClick.AddListener(UnlockForAdClick);
    }

    private void UnlockForAdClick()
    {
        // The ad is shown only if the "rewardedVideo" placement is ready; otherwise the player is
        // asked to retry.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            MessageBoxUI.ShowMessage("Ads is not loaded!. Try again in a moment", MessageTypeEnum.Warning);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                MessageBoxUI.ShowMessage("The ad was successfully shown. Level Unlocked !", MessageTypeEnum.Nofication);
                // A finished ad swaps the unlock button for Continue and saves the unlock; a
                // skipped or failed ad leaves the level locked.
                BtnUnlockForAd.gameObject.SetActive(false);
                ConfinueButton.gameObject.SetActive(true); 
                MarkLevelUnlocked();
                break;
            case ShowResult.Skipped:
                MessageBoxUI.ShowMessage("Ad skipped. Level is still locked",
                    MessageTypeEnum.Warning);
                break;
            case ShowResult.Failed:
                MessageBoxUI.ShowMessage("There is and error during ad playback. Try again in a moment",
                    MessageTypeEnum.Warning);
                break;
        }
    }

    private void RestartClick()
    {
        Restart();
    }

    private void ConfigurationClick()
    {
        Continue();
    }

    private void UnitManager_Victory(int side)
    {
        // The panel is filled in a callback handed to Helper.Wait with 1.5f and run as a
        // coroutine, not directly in the event handler.
        StartCoroutine(Helper.Wait(1.5f, () =>
        {
            var currentLevel = LevelInfo.GetCurrentLevel();
            BtnUnlockForAd.gameObject.SetActive(false);


            Show();

            // When the player places units for both sides, the winner is named by colour (side 1
            // is BLUE), Continue is hidden and no level is unlocked.
            if (LevelConfiguration.AllowPlaceUnitsBothSides)
            {
                TitleText.text = string.Format("TEAM {0} WINS !", side == 1 ? "BLUE" : "RED");
                ConfinueButton.gameObject.SetActive(false);
            }
            else
            {
                if (side == 1)
                {
                    TitleText.text = "VICTORY !";
                    MarkLevelUnlocked();
                }
                else
                {
                    TitleText.text = "DEFEAT !";
                    // currentLevel is -1 on scenes without "level" in their name, and level 0 is
                    // excluded as well, so the ad offer appears only from level 1 upward.
                    if (currentLevel > 0 && !GameStorageManager.IsLevelUnlocked(currentLevel))
                    {
                        BtnUnlockForAd.gameObject.SetActive(true);
                    }
                    ConfinueButton.gameObject.SetActive(false);
                }
            }
        }));
    }

    private void UnitManager_StaleMate()
    {
        StartCoroutine(Helper.Wait(1.5f, () =>
        {
            Show();
            TitleText.text = "STALEMATE";
            ConfinueButton.gameObject.SetActive(false);
        }));
    }

    public void MarkLevelUnlocked()
    {
        int levelNumber = LevelInfo.GetCurrentLevel();
        // Skips the unlock when the scene name yields -1; level 0 can still be unlocked here.
        if (levelNumber >= 0)
        {
            GameStorageManager.UnlockLevel(levelNumber);
        }
    }

    public void Show()
    {
        MainPanelTransform.gameObject.SetActive(true);
    }

    public void Hide()
    {
        MainPanelTransform.gameObject.SetActive(false);
    }

    public void Restart()
    {
        if (_loadingSw) return;
        _loadingSw = true;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Continue()
    {
        if (_loadingSw) return;
        _loadingSw = true;
        // Set before loading so the main scene can read it after the switch.
        LevelPersistent.OpenLevelSelect = true;
        SceneManager.LoadScene("MainScene");
    }
}
