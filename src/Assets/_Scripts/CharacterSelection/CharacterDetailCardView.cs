/*
 * Popup showing one character's portrait, name and description that hides GameManager's InfoBox
 * while open; when its card is clicked it restores the InfoBox's earlier visibility, destroys
 * itself and then runs the caller's callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CharacterDetailCardView : MonoBehaviour
{
    public SpriteRenderer Sprite;
    public Button CardButton;
    public Character Character;
    public Text Name;
    public Text Description;
    private bool _wasInfoBoxActive = false;

    public void Initialize(Character character, Action callback)
    {
        Character = character;
        Sprite.sprite = PortraitManager.GetSprite(Character.Name);
        Name.text = character.DisplayName;
        Description.text = character.Description;
        CardButton.onClick.AddListener(() =>
        {

            Close(callback);
        });
       // Read this before the next line hides the box; reading it afterwards would make Close
       // always restore the box as hidden.
       _wasInfoBoxActive = GameManager.Instance.InfoBox.activeSelf;
        GameManager.Instance.InfoBox.SetActive(false);
    }

    private void Close(Action callback)
    {
        GameManager.Instance.InfoBox.SetActive(_wasInfoBoxActive);
        Destroy(gameObject);
        callback();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
