/*
 * Picks a random set of characters who don't yet live in the community and shows each as a
 * clickable card under this object. Initialize destroys any earlier cards and raffles new names.
 * If none are left, it calls GameManager.WinGame; otherwise it builds one card per candidate.
 * Clicking a card empties it and moves that character in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CandidateSelector : MonoBehaviour
{
    public const int MinCandidates = 2;
    public const int MaxCandidates = 4;

    List<CharacterCardView> _cardViews;

    public void Initialize()
    {
        // Created on the first call, so later calls can destroy the previous round's cards.
        if (_cardViews == null)
        {
            _cardViews = new List<CharacterCardView>();
        }

        foreach (var cardView in _cardViews)
        {
            Destroy(cardView.gameObject);
        }
        _cardViews.Clear();

        var characters = RaffleNewCandidates();
        // Empty only when every CharacterName already resides.
        if (characters.Count == 0)
        {
            GameManager.Instance.WinGame();
            return;
        }
        InstantiateCandidateCards(characters);
    }

    List<Character> RaffleNewCandidates()
    {
        var charactersList = new List<CharacterName>(Enum.GetValues(typeof(CharacterName)).Cast<CharacterName>());
        foreach (var character in GameManager.CommunityManager.CurrentResidents())
        {
            charactersList.Remove(character.Name);
        }
        System.Random random = new System.Random();
        // Next excludes its upper bound, so this rolls 2 or 3, then caps it at the names left (one
        // name left gives 1).
        var min = Mathf.Min(charactersList.Count,random.Next(MinCandidates, MaxCandidates));

        // No one currently in the community, we need to generate the first character manually
        if (GameManager.CommunityManager.CurrentResidents().Count == 0)
        {
            // With no residents, keep up to four names whatever the roll.
            min = MaxCandidates;
        }
        // Drops random names until min remain; does nothing if already at or below min.
        while (charactersList.Count > min) {
            charactersList.RemoveAt(random.Next(0, charactersList.Count));
        }

        var characters = new List<Character>();
        foreach (var name in charactersList)
        {
            characters.Add(CharacterFactory.GetCharacter(name));
        }
        return characters;
    }

    void InstantiateCandidateCards(List<Character> characters)
    {

        foreach (var character in characters)
        {
            var newCardObject = Instantiate(PortraitManager.CharacterCardPrefab);
            var newCardView = newCardObject.GetComponent<CharacterCardView>();
            newCardView.transform.SetParent(transform);
            newCardView.Initialize(character, OnCardClick);
            _cardViews.Add(newCardView);
        }
    }

    void OnCardClick(Character character, CharacterCardView view)
    {
        view.MakeEmpty();
        GameManager.CommunityManager.MoveIn(character);
    }

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
