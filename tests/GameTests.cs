/*
 * Plays whole games through the UI and checks what a player would see: the opening choice of four
 * candidates, moving residents in, detail cards, an event played by picking two residents, and the
 * win, loss and new-game endings. Each test begins with Scene.Load and then acts only through the
 * Play helpers, which press buttons and read the InfoBox, counters and card lists from
 * GameManager.Instance. The tests share this static game state, so they depend on parallel test
 * runs being turned off for the assembly.
 */
using System;
using System.Linq;
using Xunit;

public class GameTests
{
    [Fact]
    public void NewGameShowsFourCandidatesForTheFirstResidents()
    {
        Scene.Load();

        Assert.Equal("Choose first residents (3).", Play.InfoBox.Text.text);
        // The new game button stays hidden until a game is won or lost, where the ending tests
        // below expect it to appear.
        Assert.False(Play.InfoBox.NewGameButton.gameObject.activeSelf);
        Assert.Equal(4, Play.Candidates.Count);
        foreach (var card in Play.Candidates)
        {
            // Each card's sprite must be named exactly as the character's enum value, so renaming
            // either one fails this check.
            Assert.Equal(card.Character.Name.ToString(), card.Sprite.sprite.name);
            Assert.True(card.CardButton.gameObject.activeSelf);
            Assert.True(card.InfoButton.gameObject.activeSelf);
        }
    }

    [Fact]
    public void LoadingTheSceneAgainKeepsTheRunningGame()
    {
        Scene.Load();
        var community = GameManager.CommunityManager;
        Play.MoveIn(CharacterName.Vamp);

        // Cloning the manager's game object and sending it Awake repeats the setup a second scene
        // load would run; the asserts expect the first CommunityManager and its resident to
        // survive it.
        UnityEngine.Object.Instantiate(GameManager.Instance.gameObject).SendMessage("Awake");

        Assert.Same(community, GameManager.CommunityManager);
        Assert.Equal(CharacterName.Vamp, Play.Residents.Single().Character.Name);
    }

    [Fact]
    public void ChoosingACandidateMovesThemInOnlyOnce()
    {
        Scene.Load();
        var card = Play.Candidates[0];
        var character = card.Character;

        Play.Click(card.CardButton);
        var result = Play.Shown<EventResultsView>();
        Assert.Equal(character.DisplayName + " Moved In!", result.Title.text);
        Assert.Equal("Business as usual.", result.Description.text);
        Play.Click(result.CloseButton);

        Assert.Equal("Health: 5 / 5", GameManager.Instance.HealthCounter.text);
        Assert.Equal("Karma: 3 / 5", GameManager.Instance.KarmaCounter.text);
        Assert.Equal(new[] { character }, Play.Residents.Select(view => view.Character));
        // The chosen card is emptied but can still be clicked; a second click must throw a plain
        // Exception with this exact message instead of moving the character in twice.
        Assert.True(card.IsEmpty());
        var error = Assert.Throws<Exception>(() => Play.Click(card.CardButton));
        Assert.Equal("THIS RESIDENT ALREADY LIVES HERE!", error.Message);
    }

    [Fact]
    public void DetailsOpenFromAnInfoButtonOrAResidentsCard()
    {
        Scene.Load();
        var candidate = Play.Candidates[1];

        Play.Click(candidate.InfoButton);
        var details = Play.Shown<CharacterDetailCardView>();
        Assert.Equal(candidate.Character.DisplayName, details.Name.text);
        Assert.Equal(candidate.Character.Description, details.Description.text);
        // While the details are open, the candidate selector is hidden. Clicking the detail card
        // itself closes it, and the next asserts check for an empty anchor and all four panels
        // active again.
        Assert.False(GameManager.Instance.CandidateSelector.activeSelf);
        Play.Click(details.CardButton);

        Assert.Equal(0, GameManager.Instance.EventResultsAnchor.transform.childCount);
        Assert.True(GameManager.Instance.InfoBox.activeSelf);
        Assert.True(GameManager.Instance.StatusInfo.activeSelf);
        Assert.True(GameManager.Instance.CandidateSelector.activeSelf);
        Assert.True(GameManager.Instance.ResidentsView.activeSelf);

        Play.MoveIn(CharacterName.Vamp);
        Play.ClickResident(CharacterName.Vamp);
        Assert.Equal("Vamp", Play.Shown<CharacterDetailCardView>().Name.text);
    }

    [Fact]
    public void ThreeResidentsFaceAnEventThenANewResidentIsChosen()
    {
        Scene.Load();
        // The third resident completes the starting group, so the InfoBox must switch from the
        // candidate prompt to one of the event descriptions.
        Play.MoveIn(CharacterName.Vamp, CharacterName.MrBlöbberssön, CharacterName.Matti);
        Assert.True(GameManager.Instance.InfoBox.activeSelf);
        Assert.Contains(Play.InfoBox.Text.text, Play.EventDescriptions);

        var vamp = Play.Residents[0];
        // Each click on a resident toggles its selection frame: select, deselect, then select
        // again, so Blöbberssön becomes the second pick and the event resolves.
        Play.Click(vamp.CardButton);
        Assert.True(vamp.SelectionFrame.activeSelf);
        Play.Click(vamp.CardButton);
        Assert.False(vamp.SelectionFrame.activeSelf);
        Play.Click(vamp.CardButton);
        Play.ClickResident(CharacterName.MrBlöbberssön);

        var result = Play.Shown<EventResultsView>();
        Assert.Equal("Event Complete!", result.Title.text);
        Assert.Contains("Vamp - ", result.Description.text);
        var lines = result.Description.text.Split('\n');
        // Rebuilds the expected health from the result lines. Two lines ending "+1 Health." and
        // one ending "-1 Health." give 5 + 2 - 1 = 6, which Math.Min caps at 5 in the counter
        // check.
        var health = 5 + lines.Count(line => line.EndsWith("+1 Health.")) - lines.Count(line => line.EndsWith("-1 Health."));
        Play.Click(result.CloseButton);

        Assert.Equal("Health: " + Math.Min(health, 5) + " / 5", GameManager.Instance.HealthCounter.text);
        Assert.Equal("Choose new resident", Play.InfoBox.Text.text);
        Assert.InRange(Play.Candidates.Count, 2, 3);
    }

    [Fact]
    public void KarmaBelowOneLosesTheGame()
    {
        Scene.Load();
        // These three move-ins must bring Karma to 0, so the game ends as soon as the third result
        // closes.
        Play.MoveIn(CharacterName.Squid1, CharacterName.SailorPete, CharacterName.Alicia);

        Assert.Equal("Karma: 0 / 5", GameManager.Instance.KarmaCounter.text);
        Assert.Equal("Game Over! Points: 3", Play.InfoBox.Text.text);
        Assert.True(Play.InfoBox.NewGameButton.gameObject.activeSelf);
        Assert.False(GameManager.Instance.CandidateSelector.activeSelf);
    }

    [Fact]
    public void NobodyLeftToMoveInWinsTheGame()
    {
        Scene.Load();
        Play.MoveIn(CharacterName.Vamp, CharacterName.MrBlöbberssön, CharacterName.Matti);
        Play.ClickResident(CharacterName.Vamp);
        Play.ClickResident(CharacterName.MrBlöbberssön);
        var eventResult = Play.Shown<EventResultsView>();
        // While the event result is still open, every character who does not live here yet is
        // moved in directly and their results are left open. When the event result closes, no
        // candidates remain and the game must declare a win.
        foreach (CharacterName name in Enum.GetValues(typeof(CharacterName)))
        {
            if (GameManager.CommunityManager.CurrentResidents().All(resident => resident.Name != name))
            {
                Play.ShowMoveIn(name);
            }
        }

        Play.Click(eventResult.CloseButton);

        Assert.Equal("Congratulations, you win! You got 4 points!", Play.InfoBox.Text.text);
        Assert.True(Play.InfoBox.NewGameButton.gameObject.activeSelf);
        Assert.Empty(Play.Candidates);
    }

    [Fact]
    public void NewGameButtonStartsOverWithNoResidents()
    {
        Scene.Load();
        Play.MoveIn(CharacterName.Squid1, CharacterName.SailorPete, CharacterName.Alicia);

        Play.Click(Play.InfoBox.NewGameButton);

        Assert.Equal("Choose first residents (3).", Play.InfoBox.Text.text);
        Assert.False(Play.InfoBox.NewGameButton.gameObject.activeSelf);
        Assert.Empty(Play.Residents);
        Assert.Equal(4, Play.Candidates.Count);
        // The same three move-ins lose again after the reset, which shows that starting over also
        // restores Karma.
        Play.MoveIn(CharacterName.Squid1, CharacterName.SailorPete, CharacterName.Alicia);
        Assert.Equal("Game Over! Points: 3", Play.InfoBox.Text.text);
    }
}
