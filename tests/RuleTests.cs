/*
 * Checks the scoring rules by reading the exact lines that result views show. Moving in scores
 * loves and hates as Karma. A romance scores these and also who helps or hinders, while other
 * events score only who helps or hinders, as Health. Both counters stop at 5, Health below one
 * ends the game, and each phase holds one event for every two residents. StartWithEvent reloads
 * until the needed event comes up.
 */
using System.Linq;
using Xunit;

public class RuleTests
{
    [Fact]
    public void MovingInListsTheNewcomersAndTheResidentsLovesAndHates()
    {
        Scene.Load();
        Play.MoveIn(CharacterName.MrBlöbberssön);

        // Alicia's lines sum to +1 + 1 - 1 = +1, which takes Karma from 3 to the 4 / 5 checked
        // after closing.
        var alicia = Play.ShowMoveIn(CharacterName.Alicia);
        Assert.Equal("Alicia - Introvert <3 Plant: +1 Karma.\n" +
                     "Alicia - PlantLover <3 Plant: +1 Karma.\n" +
                     "Alicia - Tidy hates Messy: -1 Karma.\n", alicia.Description.text);
        Play.Click(alicia.CloseButton);
        Assert.Equal("Karma: 4 / 5", GameManager.Instance.KarmaCounter.text);

        // Existing residents react to the newcomer as well, under their own names. These lines sum
        // to +1 - 1 - 1 = -1, which takes Karma from 4 back to 3.
        var sailor = Play.ShowMoveIn(CharacterName.SailorPete);
        Assert.Equal("Mr. Blöbberssön - Plant <3 WaterLover: +1 Karma.\n" +
                     "Mr. Blöbberssön - Plant hates Smoking: -1 Karma.\n" +
                     "Alicia - Tidy hates Messy: -1 Karma.\n", sailor.Description.text);
        Play.Click(sailor.CloseButton);
        Assert.Equal("Karma: 3 / 5", GameManager.Instance.KarmaCounter.text);
    }

    [Fact]
    public void ARomanceCountsLovesAndHatesBesideWhoHelpsAndHinders()
    {
        Play.StartWithEvent("Lovely times! Pick two for a romance!",
            CharacterName.Vamp, CharacterName.MrBlöbberssön, CharacterName.Matti);

        Play.ClickResident(CharacterName.Vamp);
        Play.ClickResident(CharacterName.MrBlöbberssön);

        // A romance lists the loves and hates between the pair (Karma) next to who helps (Health).
        Assert.Equal("Vamp - Vampire hates Plant: -1 Karma.\n" +
                     "Vamp - Vampire <3 Artistic: +1 Karma.\n" +
                     "Vamp - Attractive helps during Romance: +1 Health.\n",
            Play.Shown<EventResultsView>().Description.text);
    }

    [Fact]
    public void OtherEventsCountOnlyWhoHelpsAndHindersAndBothCountersStopAtTheirMaximum()
    {
        Play.StartWithEvent("A party! Who two organize it?",
            CharacterName.Vamp, CharacterName.MrBlöbberssön, CharacterName.Matti);
        // Karma starts this event at its maximum. The lines below sum to +1 + 1 - 1 + 1 = +2
        // Health, yet Health stays at 5 / 5 because of the same cap.
        Assert.Equal("Karma: 5 / 5", GameManager.Instance.KarmaCounter.text);

        Play.ClickResident(CharacterName.Vamp);
        Play.ClickResident(CharacterName.MrBlöbberssön);
        var result = Play.Shown<EventResultsView>();
        Assert.Equal("Vamp - Attractive helps during Party: +1 Health.\n" +
                     "Mr. Blöbberssön - Artistic helps during Party: +1 Health.\n" +
                     "Mr. Blöbberssön - Poor hinders during Party: -1 Health.\n" +
                     "Mr. Blöbberssön - Messy helps during Party: +1 Health.\n", result.Description.text);
        Play.Click(result.CloseButton);

        Assert.Equal("Health: 5 / 5", GameManager.Instance.HealthCounter.text);
    }

    [Fact]
    public void HealthBelowOneLosesTheGame()
    {
        Play.StartWithEvent("Water damage! Who two takes care of it?",
            CharacterName.MrBlöbberssön, CharacterName.SailorPete, CharacterName.Matti);

        // This pair's water damage lines are expected to drive Health to 0, ending the game with 4
        // points.
        PlayEvent(CharacterName.MrBlöbberssön, CharacterName.SailorPete);

        Assert.Equal("Health: 0 / 5", GameManager.Instance.HealthCounter.text);
        Assert.Equal("Game Over! Points: 4", Play.InfoBox.Text.text);
    }

    [Fact]
    public void APhaseHasAnEventForEveryTwoResidentsThenTwoOrThreeNewCandidates()
    {
        Scene.Load();
        Play.MoveIn(CharacterName.Vamp, CharacterName.Matti, CharacterName.Alicia);
        PlayEvent(CharacterName.Vamp, CharacterName.Matti);
        Assert.Equal("Choose new resident", Play.InfoBox.Text.text);

        // With four residents the phase holds two events. After the first one, the InfoBox must
        // show another event description, and only after the second does it ask for a new
        // resident.
        Play.MoveIn(CharacterName.MobRoss);
        PlayEvent(CharacterName.Alicia, CharacterName.MobRoss);
        Assert.Contains(Play.InfoBox.Text.text, Play.EventDescriptions);
        PlayEvent(CharacterName.Vamp, CharacterName.Matti);

        Assert.Equal("Choose new resident", Play.InfoBox.Text.text);
        Assert.InRange(Play.Candidates.Count, 2, 3);
        var residents = GameManager.CommunityManager.CurrentResidents();
        // New candidates never include anyone who already lives here.
        Assert.DoesNotContain(Play.Candidates, card => residents.Any(resident => resident.Name == card.Character.Name));
    }

    /// <summary>
    /// Selects two residents and closes the event result so the next phase step can begin.
    /// </summary>
    static void PlayEvent(CharacterName first, CharacterName second)
    {
        Play.ClickResident(first);
        Play.ClickResident(second);
        Play.Click(Play.Shown<EventResultsView>().CloseButton);
    }
}
