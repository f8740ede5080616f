/*
 * Fills a results panel with a title, one text line per EventResult and a card for each
 * participating character. It then wires the close button to the caller's callback, which is where
 * CommunityManager and EventManager apply the summed deltas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventResultsView : MonoBehaviour
{
    public Button CloseButton;
    public Transform CharacterAnchor;
    public Text Title;
    public Text Description;
    
    public EventResultsView()
    {
    }

   public void Initialize(string titleText, List<Character> participatingCharacters, List<EventResult> results, Action callback)
    {
        Title.text = titleText;

        var descriptionText = "";

        foreach (var result in results)
        {
            // Each line shows a single delta: health when it is nonzero, otherwise karma, so a
            // result with both set shows only health. HealthDelta -1 shows "-1 Health", and
            // KarmaDelta 1 shows "+1 Karma".
            var deltaText = result.HealthDelta != 0
                ? (result.HealthDelta > 0 ? "+" : "") + result.HealthDelta + " Health"
                : (result.KarmaDelta > 0 ? "+" : "") + result.KarmaDelta + " Karma";

            descriptionText += result.Character.DisplayName + " - " + result.Reason + ": " + deltaText + ".\n";
        }

        // An empty results list shows a fixed fallback text instead of a blank panel.
        if (descriptionText == "")
        {
            descriptionText = "Business as usual.";
        }

        Description.text = descriptionText;

        foreach (var character in participatingCharacters)
        {
            var characterCard = Instantiate(PortraitManager.CharacterCardPrefab);
            var characterCardView = characterCard.GetComponent<CharacterCardView>();

            characterCardView.transform.SetParent(CharacterAnchor);
            characterCardView.Initialize(character, OnCardClick);
            // Cards here are view-only: the info button is hidden and the click handler does
            // nothing.
            characterCardView.InfoButton.gameObject.SetActive(false);
        }
          
        CloseButton.onClick.AddListener(() => { callback(); });
    }

    private void OnCardClick(Character character, CharacterCardView view)
    {
        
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
