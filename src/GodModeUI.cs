/*
 * Opens a hidden panel after more than ten taps on EnableGodCaller within one five-second window.
 * Accepting the expected text in that panel calls GodMode.UnlockAllLevels and closes the panel.
 */
using System.Collections;
using Assets.Scripts.Levels;
using UnityEngine;
using UnityEngine.UI;

public class GodModeUI : MonoBehaviour
{
    public Button EnableGodCaller;
    public Transform GodModePanel;
    public InputField GodModePassInput;
    public Button GodModeAcceptButton;
    public Button ClosePanelButton;

    private int _callClick = 0;

    private void Start()
    {
        EnableGodCaller.onClick.AddListener(GodModeCallerBtnClick);
        GodModeAcceptButton.onClick.AddListener(GodModeAcceptClick);
        ClosePanelButton.onClick.AddListener(Close);

        StartCoroutine(ResetLooper());
    }

    private void GodModeAcceptClick()
    {
        // The input is compared to a fixed literal; wrong input does nothing and the panel stays
        // open.
        if (GodModePassInput.text == "dupa123")
        {
            GodMode.UnlockAllLevels();
            Close();
        }
    }

    private void GodModeCallerBtnClick()
    {
        _callClick += 1;

        if (_callClick > 10)
        {
            ShowGodModePanel();
        }
    }

    private IEnumerator ResetLooper()
    {
        // Clears the tap count every five seconds for as long as this component runs coroutines,
        // so each window is a fixed interval and is not timed from the first tap.
        while (true)
        {
            yield return new WaitForSeconds(5);
            _callClick = 0;
        }
    }

    private void ShowGodModePanel()
    {
        GodModePanel.gameObject.SetActive(true);
    }

    public void Close()
    {
        GodModePanel.gameObject.SetActive(false);
    }
}
