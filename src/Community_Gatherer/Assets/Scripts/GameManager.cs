/*
 * Runs the game's top-level flow from one persistent object. Awake keeps the first instance, keeps
 * it across scene loads and builds the community and event managers before starting a new game.
 * ChangeState sets which UI panels show for choosing residents, running events or game over, and
 * hands off to the candidate selector or the event manager. Winning and losing both end in
 * GameOver with the points tally shown. ShowEventResult and ShowDetailInfo hide the main panels,
 * show an overlay under the results anchor, and restore each panel's earlier visibility when the
 * overlay's close callback runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    // Singletons
    public static CommunityManager CommunityManager;
    public static EventManager EventManager;

    public enum GameState
    {
        Start,
        ChooseNewResident,
        Events,
        GameOver
    }

    /// <summary>
    /// Written only by ChangeState and read back through GetGameState.
    /// </summary>
    private GameState _gameState;

    // Instance
    public static GameManager Instance = null;

    public GameObject CandidateSelector;
    public GameObject ResidentsView;
    public GameObject EventResultsAnchor;
    public GameObject InfoBox;
    public GameObject StatusInfo;
    public Text HealthCounter;
    public Text KarmaCounter;

    public GameObject EventResultViewPrefab;

    /// <summary>
    /// Counts GivePoint calls since the last StartNewGame, which resets it to zero; it appears in
    /// both the win and the lose messages.
    /// </summary>
    private int _points;

    public GameManager()
    {
    }

    private void InitGame()
    {
        // The static managers are rebuilt here. CommunityManager is handed the health and karma
        // Text counters.
        CommunityManager = new CommunityManager(HealthCounter, KarmaCounter);
        EventManager = new EventManager();
        GetComponent<PortraitManager>().Initialize();
        GetComponent<SoundManager>().Initialize();

        // StartNewGame calls CommunityManager.Reset, so it has to run after the managers above are
        // assigned.
        StartNewGame();
    }

    public void StartNewGame()
    {
        InfoBox.GetComponent<InfoBox>().HideNewGameButton();
        CommunityManager.Reset();
        _points = 0;
        // A new game skips the Start state and goes straight to choosing residents.
        ChangeState(GameState.ChooseNewResident);
    }

    public void GivePoint()
    {
        _points++;
    }

    public void RefreshContent()
    {
        ResidentsView.GetComponent<ResidentView>().Refresh();
    }

    public void WinGame()
    {
        ChangeState(GameState.GameOver);
        InfoBox.SetActive(true);
        InfoBox.GetComponent<InfoBox>().SetText("Congratulations, you win! You got " + _points + " points!");
        InfoBox.GetComponent<InfoBox>().ShowNewGameButton();
    }

    public void LoseGame()
    {
        ChangeState(GameState.GameOver);
        InfoBox.SetActive(true);
        InfoBox.GetComponent<InfoBox>().SetText("Game Over! Points: " + _points);
        InfoBox.GetComponent<InfoBox>().ShowNewGameButton();
    }

    public void ChangeState(GameState newState)
    {
        _gameState = newState;

        switch (newState)
        {
            case GameState.Start:
                CandidateSelector.SetActive(false);
                ResidentsView.SetActive(false);
                InfoBox.SetActive(true);
                InfoBox.GetComponent<InfoBox>().SetText("Commune Gatherer");
                break;
            case GameState.ChooseNewResident:
            {
                RefreshContent();
                // Capacity is raised on every entry to this state, including the first one after
                // Reset.
                CommunityManager.IncreaseCurrentResidentCapasity();
                CandidateSelector.SetActive(true);
                ResidentsView.SetActive(true);
                InfoBox.SetActive(true);
                // The prompt depends on the current resident count. With zero residents and a
                // StartingResidentCapasity of 3, it reads "Choose first residents (3).".
                var infoText = CommunityManager.CurrentResidents().Count == 0
                    ? "Choose first residents (" + CommunityManager.StartingResidentCapasity + ")."
                    : "Choose new resident";
                InfoBox.GetComponent<InfoBox>().SetText(infoText);
                // The selector is initialized only after its object has been activated above.
                CandidateSelector.GetComponent<CandidateSelector>().Initialize();
                break;
            }
            case GameState.Events:
                CandidateSelector.SetActive(false);
                ResidentsView.SetActive(true);
                InfoBox.SetActive(false);
                EventManager.StartEventPhase();
                break;
            case GameState.GameOver:
                CandidateSelector.SetActive(false);
                ResidentsView.SetActive(true);
                RefreshContent();
                break;
        }
    }

    public GameState GetGameState()
    {
        return _gameState;
    }

    public void ShowEventResult(String title, List<Character> participatingCharacters, List<EventResult> results,
        Action callback)
    {
        // Each panel's visibility is captured before hiding so the close callback can restore the
        // exact prior layout. For example, during Events the InfoBox is off, so it stays off after
        // the result closes.
        var wasInfoBoxActive = InfoBox.activeSelf;
        var wasStatusInfoActive = StatusInfo.activeSelf;
        var wasResidentsViewActive = ResidentsView.activeSelf;
        var wasCandidateSelectorActive = CandidateSelector.activeSelf;

        InfoBox.SetActive(false);
        StatusInfo.SetActive(false);
        ResidentsView.SetActive(false);
        CandidateSelector.SetActive(false);

        var eventResultObject = Instantiate(EventResultViewPrefab);
        var eventResultView = eventResultObject.GetComponent<EventResultsView>();


        // Parenting under the anchor places the overlay in that part of the UI hierarchy.
        eventResultView.transform.SetParent(EventResultsAnchor.transform);
        eventResultView.Initialize(title, participatingCharacters, results, () =>
        {
            Destroy(eventResultObject);
            InfoBox.SetActive(wasInfoBoxActive);
            StatusInfo.SetActive(wasStatusInfoActive);
            ResidentsView.SetActive(wasResidentsViewActive);
            CandidateSelector.SetActive(wasCandidateSelectorActive);

            // The caller's callback runs only after the overlay is destroyed and the panels are
            // restored, so it sees the original layout.
            callback();
        });
    }

    public void ShowDetailInfo(Character character)
    {
        var wasInfoBoxActive = InfoBox.activeSelf;
        var wasStatusInfoActive = StatusInfo.activeSelf;
        var wasResidentsViewActive = ResidentsView.activeSelf;
        var wasCandidateSelectorActive = CandidateSelector.activeSelf;

        InfoBox.SetActive(false);
        StatusInfo.SetActive(false);
        ResidentsView.SetActive(false);
        CandidateSelector.SetActive(false);

        var detailedDisplay = Instantiate(PortraitManager.CharacterDetailCardPrefab);
        var characterCardView = detailedDisplay.GetComponent<CharacterDetailCardView>();


        characterCardView.transform.SetParent(EventResultsAnchor.transform);
        // This close callback restores the four panels and takes no caller callback, so nothing
        // runs after the detail card closes.
        characterCardView.Initialize(character, () =>
        {
            InfoBox.SetActive(wasInfoBoxActive);
            StatusInfo.SetActive(wasStatusInfoActive);
            ResidentsView.SetActive(wasResidentsViewActive);
            CandidateSelector.SetActive(wasCandidateSelectorActive);
        });
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void Awake()
    {
        // A second GameManager destroys its own object and returns before InitGame, so the
        // managers and the running game stay untouched.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        InitGame();
    }
}
