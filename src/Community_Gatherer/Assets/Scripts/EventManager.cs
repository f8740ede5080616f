/*
 * Runs the event phase: StartEventPhase draws a random batch of events sized by the resident count
 * and shows each one in turn in GameManager's info box. ResidentView asks
 * HowManyCharactersNeededForActiveEvent how many characters to pick, then hands the picks to
 * ProceedActiveEventWith. That method scores the participants' traits against the event and each
 * other, shows the results and applies the summed karma and health. Closing the results starts the
 * next queued event; with none left, the info box hides and the state returns to
 * ChooseNewResident. EventFactory builds each Event from its EventType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventManager
{
    /// <summary>
    /// Set by StartNextEvent and cleared once results are applied.
    /// HowManyCharactersNeededForActiveEvent and ProceedActiveEventWith both read it, so it must be
    /// set when they run.
    /// </summary>
    private Event ActiveEvent;
    private List<Event> CurrentEvents;

    public EventManager()
    {
    }

    public void StartEventPhase()
    {
        CurrentEvents = RaffleNewEvents();
        StartNextEvent();
    }

    private void StartNextEvent()
    {
        // An empty queue, for example with fewer than two residents, ends the phase at once.
        if (CurrentEvents.Count > 0)
        {
            var nextEvent = CurrentEvents[0];

            // Taking from the front and removing it runs the events in drawn order, each once.
            CurrentEvents.Remove(nextEvent);

            ActiveEvent = nextEvent;
            
            GameManager.Instance.InfoBox.SetActive(true);
            GameManager.Instance.InfoBox.GetComponent<InfoBox>().SetText(ActiveEvent.Description);
        }
        else
        {
            GameManager.Instance.InfoBox.SetActive(false);
            GameManager.Instance.ChangeState(GameManager.GameState.ChooseNewResident);
        }
    }

    public int HowManyCharactersNeededForActiveEvent()
    {
        return ActiveEvent.PaticipantCount;
    }

    public void ProceedActiveEventWith(List<Character> characters, Action callback)
    {
        var results = new List<EventResult>();
         
        // Loops over ordered pairs, so with two participants both A-B and B-A are checked and each
        // side's traits are scored against the other's.
        foreach (var characterA in characters)
        {
            foreach (var characterB in characters)
            {
                if (characterA == characterB) continue;

                foreach (var trait in characterA.Traits)
                {
                    // Love and hate scoring applies only in Romance events.
                    if (ActiveEvent.Type == EventType.Romance)
                    {
                        foreach (var otherTrait in characterB.Traits)
                        {
                            if (trait.Loves.Contains(otherTrait.Type))
                            {
                                results.Add(new EventResult(
                                    characterA,
                                    trait.Type + " <3 " + otherTrait.Type,
                                    1,
                                    0)
                                );
                            }

                            if (trait.Hates.Contains(otherTrait.Type))
                            {
                                results.Add(new EventResult(
                                    characterA,
                                    trait.Type + " hates " + otherTrait.Type,
                                    -1,
                                    0)
                                );
                            }
                        }
                    }

                    // Bonus and penalty checks sit inside the pair loop, so they count once per
                    // other participant. With two picks, a trait listing the event in
                    // ActivityBonus adds one +1 health entry; with three picks it would add two.
                    if (trait.ActivityBonus.Contains(ActiveEvent.Type))
                    {
                        results.Add(new EventResult(
                            characterA,
                            trait.Type + " helps during " + ActiveEvent.DisplayName + "",
                            0,
                            1)
                        );
                    }

                    if (trait.ActivityPenalty.Contains(ActiveEvent.Type))
                    {
                        results.Add(new EventResult(
                            characterA,
                            trait.Type + " hinders during " + ActiveEvent.DisplayName + "",
                            0,
                            -1)
                        );
                    }
                }
            }
        }

        GameManager.Instance.ShowEventResult("Event Complete!", characters, results, () =>
        {
            var karmaTotal = 0;
            var healthTotal = 0;

            foreach (var result in results)
            {
                karmaTotal += result.KarmaDelta;
                healthTotal += result.HealthDelta;
            }
            GameManager.Instance.GivePoint();
            GameManager.CommunityManager.ChangeKarma(karmaTotal);
            GameManager.CommunityManager.ChangeHealth(healthTotal);

            // The callback runs after the totals are applied and before the next event. The chain
            // continues only while the state is still Events, so a state change during this
            // closure stops it.
            ActiveEvent = null;

            callback();

            if (GameManager.Instance.GetGameState() == GameManager.GameState.Events)
            {
                StartNextEvent();
            }
        });

    }

    private List<Event> RaffleNewEvents()
    {
        var allEventTypes = new List<EventType>(Enum.GetValues(typeof(EventType)).Cast<EventType>());
        var random = new System.Random();
        // Integer division: 5 residents give 2 events, and 1 resident gives 0.
        var howManyEvents = GameManager.CommunityManager.CurrentResidents().Count / 2;
        var raffledEvents = new List<Event>();

        for (int i=0; i<howManyEvents; i++)
        {
            // Draws with replacement, so a type can repeat. Next's upper bound is exclusive, so
            // each index from 0 to Count-1 can be drawn.
            raffledEvents.Add(EventFactory.GetEvent(allEventTypes[random.Next(0, allEventTypes.Count)]));
        }

        return raffledEvents;
    }
}

public class Event
{
    public EventType Type;
    public string DisplayName;
    /// <summary>
    /// The number of characters ResidentView collects before the event proceeds.
    /// </summary>
    public int PaticipantCount;
    public string Description;

    public Event(EventType type, string displayName, int participantCount, string description)
    {
        Type = type;
        DisplayName = displayName;
        PaticipantCount = participantCount;
        Description = description;
    }
}

public class EventFactory
{
    public EventFactory()
    {
    }

    public static Event GetEvent(EventType type)
    {
        // Each listed type needs two participants; a type without a case returns null.
        switch (type)
        {
            case EventType.CleaningDay:
                return new Event(type, "Cleaning Day", 2, "It's Cleaning Day! Who two will clean?");
            case EventType.Romance:
                return new Event(type, "Romance", 2, "Lovely times! Pick two for a romance!");
            case EventType.WaterDamage:
                return new Event(type, "Water Damage", 2, "Water damage! Who two takes care of it?");
            case EventType.Party:
                return new Event(type, "Party", 2, "A party! Who two organize it?");
            case EventType.RentRaise:
                return new Event(type, "Rent Raise", 2, "Oh no! Living costs are about to raise! Negotiation time!");
            case EventType.CookingNight:
                return new Event(type, "Cooking Night", 2, "Who two will organize a cooking night?");
            default:
                return null;
        }
    }
}
