/*
 * A clickable portrait card for character selection. Initialize binds a Character, loads its
 * portrait from PortraitManager, and passes card clicks to the caller's callback along with this
 * card. It sends info clicks to GameManager's detail view and starts unselected. ToggleSelect
 * flips the selection frame, and MakeEmpty blanks the portrait so that IsEmpty reports true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CharacterCardView : MonoBehaviour
{
    public SpriteRenderer Sprite;
    public GameObject SelectionFrame;
    public Button CardButton;
    public Button InfoButton;
    public Character Character;

    public void Initialize(Character character, Action<Character, CharacterCardView> onClick)
    {
        Character = character;
        Sprite.sprite = PortraitManager.GetSprite(Character.Name);
        CardButton.onClick.AddListener(() =>
        {
            onClick(character, this);
        });
        InfoButton.onClick.AddListener(OpenDetails);
        SelectionFrame.SetActive(false);
    }

    public void ToggleSelect()
    {
        SelectionFrame.SetActive(!SelectionFrame.activeSelf);
    }

    public void OpenDetails()
    {
        GameManager.Instance.ShowDetailInfo(Character);
    }

    public void MakeEmpty()
    {
        Sprite.sprite = null;
        InfoButton.gameObject.SetActive(false);
    }

    public bool IsEmpty()
    {
        return Sprite.sprite == null;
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
