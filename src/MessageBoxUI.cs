using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a message in its panel and hides it again after a few seconds of real time.
/// </summary>
public class MessageBoxUI : MonoBehaviour
{
    public Transform Panel;
    public Text MessageText;
    public float ShowTime = 3f;
    public Color WarningColor = Color.red;
    public Color NoficationColor = Color.white;

    private int _shownCount;

    /// <summary>
    /// Without a MessageBoxUI in the scene the message is only logged.
    /// </summary>
    public static void ShowMessage(string message, MessageTypeEnum type)
    {
        var messageBox = FindObjectOfType<MessageBoxUI>();
        if (messageBox == null)
        {
            Debug.Log(string.Format("{0}: {1}", type, message));
            return;
        }

        messageBox.Show(message, type);
    }

    private void Show(string message, MessageTypeEnum type)
    {
        MessageText.text = message;
        MessageText.color = type == MessageTypeEnum.Warning ? WarningColor : NoficationColor;
        Panel.gameObject.SetActive(true);

        // Only the last message's timer hides the panel.
        var shown = ++_shownCount;
        StartCoroutine(Helper.Wait(ShowTime, () =>
        {
            if (shown == _shownCount) Panel.gameObject.SetActive(false);
        }));
    }
}
