/*
 * Shows one card per current resident and handles clicks on them. Refresh rebuilds the cards from
 * CommunityManager's live list and clears any selection. Outside the Events state a click opens
 * detail info. During Events, clicks toggle a selection until it reaches the active event's
 * participant count; the selection then goes to EventManager.ProceedActiveEventWith, and
 * OnEventResolved clears it once the results are applied.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResidentView : MonoBehaviour
{
    private List<Character> _residents;
    private List<CharacterCardView> _cardViews;
    private List<Character> _selectedCharactersForEvent;

    public ResidentView()
    {
    }

    public void Refresh()
    {
        // Created lazily on the first Refresh.
        if (_cardViews == null)
        {
            _cardViews = new List<CharacterCardView>();
        }

        foreach (var view in _cardViews)
        {
            // Old cards are destroyed before the list is cleared, so a rebuild does not stack
            // cards.
            Destroy(view.gameObject);
        }

        _selectedCharactersForEvent = new List<Character>();

        _cardViews.Clear();
        _residents = GameManager.CommunityManager.CurrentResidents();

        InstantiateResidentCards();
    }

    void InstantiateResidentCards()
    {
        foreach (var character in _residents)
        {
            var characterCard = Instantiate(PortraitManager.CharacterCardPrefab);
            var characterCardView = characterCard.GetComponent<CharacterCardView>();


            characterCardView.transform.SetParent(transform);
            characterCardView.Initialize(character, OnCardClick);
            _cardViews.Add(characterCardView);
        }
    }

    private void OnCardClick(Character character, CharacterCardView view)
    {
        // Clicks on views whose IsEmpty is true are ignored, including those emptied below when a
        // selection is submitted.
        if (view.IsEmpty())
        {
            return;
        }

        if (GameManager.Instance.GetGameState() == GameManager.GameState.Events)
        {
            view.ToggleSelect();

            if (_selectedCharactersForEvent.Contains(character))
            {
                _selectedCharactersForEvent.Remove(character);
            }
            else
            {
                _selectedCharactersForEvent.Add(character);

                // The events built by EventFactory each need 2 participants, so the second
                // distinct selection submits.
                if (_selectedCharactersForEvent.Count >= GameManager.EventManager.HowManyCharactersNeededForActiveEvent())
                {
                    // The clicked view is also in the selection, so it receives MakeEmpty here and
                    // again in the loop.
                    view.MakeEmpty();

                    foreach (var otherView in _cardViews)
                    {
                        if (_selectedCharactersForEvent.Contains(otherView.Character))
                        {
                            otherView.MakeEmpty();
                        }
                    }

                    // The same list instance is passed in; OnEventResolved clears it only after
                    // the results are applied.
                    GameManager.EventManager.ProceedActiveEventWith(
                        _selectedCharactersForEvent, 
                        OnEventResolved
                    );
                }
            }
        }
        else
        {
            GameManager.Instance.ShowDetailInfo(character);
        }
    }

    void OnEventResolved()
    {
        foreach (var cardView in _cardViews)
        {
            // Selection frames are hidden directly rather than through ToggleSelect.
            cardView.SelectionFrame.SetActive(false);
        }
        _selectedCharactersForEvent.Clear();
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
