/*
 * Helpers the tests use to reach the game through GameManager.Instance: reading the InfoBox and
 * the candidate and resident cards, pressing buttons by invoking their onClick listeners, and
 * moving characters in through CommunityManager. All of this works on shared static state, so the
 * assembly attribute turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static InfoBox InfoBox
    {
        get { return GameManager.Instance.InfoBox.GetComponent<InfoBox>(); }
    }

    public static List<CharacterCardView> Candidates
    {
        get { return Cards(GameManager.Instance.CandidateSelector); }
    }

    public static List<CharacterCardView> Residents
    {
        get { return Cards(GameManager.Instance.ResidentsView); }
    }

    public static IEnumerable<string> EventDescriptions
    {
        get { return Enum.GetValues(typeof(EventType)).Cast<EventType>().Select(type => EventFactory.GetEvent(type).Description); }
    }

    /// <summary>
    /// Reads the first child of EventResultsAnchor, where result and detail views are placed; it
    /// assumes a view is open.
    /// </summary>
    public static T Shown<T>()
    {
        return GameManager.Instance.EventResultsAnchor.transform.GetChild(0).GetComponent<T>();
    }

    public static void Click(Button button)
    {
        button.onClick.Invoke();
    }

    public static void ClickResident(CharacterName name)
    {
        Click(Residents.First(card => card.Character.Name == name).CardButton);
    }

    /// <summary>
    /// Goes through CommunityManager directly rather than a candidate card, so any character can
    /// move in, and leaves the result view open.
    /// </summary>
    public static EventResultsView ShowMoveIn(CharacterName name)
    {
        GameManager.CommunityManager.MoveIn(CharacterFactory.GetCharacter(name));
        return Shown<EventResultsView>();
    }

    public static void MoveIn(params CharacterName[] names)
    {
        foreach (var name in names)
        {
            Click(ShowMoveIn(name).CloseButton);
        }
    }

    /// <summary>
    /// The event shown after the move-ins can differ between loads, so the scene is reloaded up to
    /// 1000 times until the InfoBox shows the wanted description.
    /// </summary>
    public static void StartWithEvent(string description, params CharacterName[] residents)
    {
        for (var i = 0; i < 1000; i++)
        {
            Scene.Load();
            MoveIn(residents);
            if (InfoBox.Text.text == description) return;
        }
        Assert.Fail("The event never came up: " + description);
    }

    static List<CharacterCardView> Cards(GameObject parent)
    {
        var cards = new List<CharacterCardView>();
        for (var i = 0; i < parent.transform.childCount; i++)
        {
            cards.Add(parent.transform.GetChild(i).GetComponent<CharacterCardView>());
        }
        return cards;
    }
}
