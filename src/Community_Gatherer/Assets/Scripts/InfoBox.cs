/*
 * Wraps the info panel's text and its New Game button, letting callers set the message and show or
 * hide the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoBox : MonoBehaviour
{
    public Text Text;
    public Button NewGameButton;

    public void SetText(string text)
    {
        Text.text = text;
    }

    public void ShowNewGameButton()
    {
        NewGameButton.gameObject.SetActive(true);
    }

    public void HideNewGameButton()
    {
        NewGameButton.gameObject.SetActive(false);
    }
}
