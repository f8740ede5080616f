/*
 * Tracks the community's health, karma and resident list, and drives the resident phase of the
 * game. ChangeKarma and ChangeHealth cap each value at its maximum, rewrite the UI counter, and
 * call GameManager.Instance.LoseGame when the value drops below its minimum. MoveIn adds a
 * character and scores its trait loves and hates against every other resident. It then shows the
 * result through GameManager, applies the summed deltas, and switches to the Events state once the
 * resident count reaches the capacity. After Reset the capacity is 0 until
 * IncreaseCurrentResidentCapasity opens it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CommunityManager
{
    private int _health;
    private int _karma;
    private List<Character> _residents;
    private int _maxResidentCapasity;

    public const int StartingResidentCapasity = 3;
    public const int MaxHealth = 5;
    public const int MinHealth = 1;
    public const int MinKarma = 1;
    public const int MaxKarma = 5;

    private Text _healthCounter;
    private Text _karmaCounter;

    public CommunityManager(Text healthCounter, Text karmaCounter)
    {
        _healthCounter = healthCounter;
        _karmaCounter = karmaCounter;
        Reset();
    }

    public void Reset()
    {
        _health = MaxHealth;
        // Karma starts at 3, two above MinKarma, so two net -1 outcomes are absorbed and a third
        // (3 to 2 to 1 to 0) loses the game.
        _karma = MinKarma + 2;
        _residents = new List<Character>();
        _maxResidentCapasity = 0;
    }

    public void ChangeKarma(int amount)
    {
        _karma += amount;

        // Only the upper bound is clamped. A value below MinKarma is kept so the check below ends
        // the game: karma 1 with amount -1 gives 0 and calls LoseGame, after the counter already
        // shows 0.
        if (_karma > MaxKarma) _karma = MaxKarma;

        _karmaCounter.text = "Karma: " + _karma + " / " + MaxKarma;

        if (_karma < MinKarma)
        {
            GameManager.Instance.LoseGame();
        }
    }

    public void ChangeHealth(int amount)
    {
        _health += amount;

        // As with karma, only the maximum is clamped, and the counter is written before the lose
        // check.
        if (_health > MaxHealth) _health = MaxHealth;

        _healthCounter.text = "Health: " + _health + " / " + MaxHealth;

        if (_health < MinHealth)
        {
            GameManager.Instance.LoseGame();
        }
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers see later moves and any edits they make change
    /// the community.
    /// </summary>
    public List<Character> CurrentResidents()
    {
        return _residents;
    }

    public void MoveIn(Character character)
    {
        // Prevent duplicates
        foreach (var c in _residents)
        {
            // Duplicates are detected by Name only, and the exception is thrown before the list is
            // touched.
            if (c.Name == character.Name)
            {
                throw new Exception("THIS RESIDENT ALREADY LIVES HERE!");
            }
        }

        // Move In!
        _residents.Add(character);

        // The character is already in _residents when scoring runs, so the capacity check below
        // counts it, while HandleMovingIn skips it by reference.
        HandleMovingIn(character, () =>
        {
            // Check if the current resident count has reached the max capasity
            // and if so, move on to Event phase
            if (_residents.Count == _maxResidentCapasity &&
                GameManager.Instance.GetGameState() == GameManager.GameState.ChooseNewResident)
            {
                GameManager.Instance.ChangeState(GameManager.GameState.Events);
            }

            GameManager.Instance.RefreshContent();
        });
    }

    public void MoveOut(CharacterName name)
    {
        foreach (var character in _residents)
        {
            if (character.Name == name)
            {
                // Breaking right after Remove is required, because continuing a foreach over a
                // list changed inside it throws. An unknown name removes nothing but still
                // refreshes.
                _residents.Remove(character);
                break;
            }
        }

        GameManager.Instance.RefreshContent();
    }

    public void IncreaseCurrentResidentCapasity()
    {
        // The first call sets the capacity to StartingResidentCapasity (3), and later calls add
        // one each (4, 5, ...).
        if (_maxResidentCapasity == 0)
        {
            _maxResidentCapasity = StartingResidentCapasity;
        }
        else
        {
            _maxResidentCapasity++;
        }
    }

    private void HandleMovingIn(Character character, Action callback)
    {
        var results = new List<EventResult>();

        // Each newcomer trait and other-resident trait pair gets four checks in both directions.
        // Every match adds +1 or -1 karma and no health, so one pair can yield +1 and -1 and net
        // 0.
        foreach (var other in _residents)
        {
            if (character == other) continue;

            foreach (var trait in character.Traits)
            {
                foreach (var otherTrait in other.Traits)
                {
                    if (trait.Loves.Contains(otherTrait.Type))
                    {
                        results.Add(new EventResult(character, trait.Type + " <3 " + otherTrait.Type, 1, 0));
                    }

                    if (trait.Hates.Contains(otherTrait.Type))
                    {
                        results.Add(new EventResult(character, trait.Type + " hates " + otherTrait.Type, -1, 0));
                    }

                    if (otherTrait.Loves.Contains(trait.Type))
                    {
                        results.Add(new EventResult(other, otherTrait.Type + " <3 " + trait.Type, 1, 0));
                    }

                    if (otherTrait.Hates.Contains(trait.Type))
                    {
                        results.Add(new EventResult(other, otherTrait.Type + " hates " + trait.Type, -1, 0));
                    }
                }
            }
        }

        var participatingCharacters = new List<Character> {character};

        GameManager.Instance.ShowEventResult(
            "" + character.DisplayName + " Moved In!",
            participatingCharacters,
            results,
            () =>
            {
                // Deltas are summed only when the view's callback fires. Order: GivePoint, karma,
                // health, then the caller's callback, so a karma loss calls LoseGame before health
                // is applied.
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

                callback();
            });
    }
}
