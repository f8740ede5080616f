/*
 * Builds the game's object tree by hand and returns its Canvas: UI objects under the canvas, three
 * prefab roots kept outside it, and a GameManager object whose components are handed references to
 * all of them. Placeholder sprites and sounds are filled in by reflection, the New Game button is
 * bound to StartNewGame, and Awake is sent only once every reference is set.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The game's scene as the Unity editor would hold it: the Canvas, the prefabs and the
// GameManager object with their references, blank placeholder art and sounds.
public static class Scene
{
    public static GameObject Load()
    {
        // Reset first so a GameManager from an earlier Load is not left behind as Instance.
        GameManager.Instance = null;

        var canvas = new GameObject("Canvas");
        var infoBox = AddChild(canvas, "InfoBox");
        var infoBoxView = infoBox.AddComponent<InfoBox>();
        infoBoxView.Text = AddChild(infoBox, "Text").AddComponent<Text>();
        infoBoxView.NewGameButton = AddChild(infoBox, "NewGameButton").AddComponent<Button>();
        var statusInfo = AddChild(canvas, "StatusInfo");
        var healthCounter = AddChild(statusInfo, "HealthCounter").AddComponent<Text>();
        var karmaCounter = AddChild(statusInfo, "KarmaCounter").AddComponent<Text>();
        var candidateSelector = AddChild(canvas, "CandidateSelector");
        candidateSelector.AddComponent<CandidateSelector>();
        var residentsView = AddChild(canvas, "ResidentsView");
        residentsView.AddComponent<ResidentView>();
        var eventResultsAnchor = AddChild(canvas, "EventResultsAnchor");

        // Prefab roots have no parent, so Program never prints them; Object.Instantiate in the
        // stub copies such a root and points the copy's fields at the copy's own children.
        var characterCard = new GameObject("CharacterCard");
        var cardView = characterCard.AddComponent<CharacterCardView>();
        cardView.Sprite = AddChild(characterCard, "Sprite").AddComponent<SpriteRenderer>();
        cardView.SelectionFrame = AddChild(characterCard, "SelectionFrame");
        cardView.CardButton = AddChild(characterCard, "CardButton").AddComponent<Button>();
        cardView.InfoButton = AddChild(characterCard, "InfoButton").AddComponent<Button>();

        var characterDetailCard = new GameObject("CharacterDetailCard");
        var detailCardView = characterDetailCard.AddComponent<CharacterDetailCardView>();
        detailCardView.Sprite = AddChild(characterDetailCard, "Sprite").AddComponent<SpriteRenderer>();
        detailCardView.Name = AddChild(characterDetailCard, "Name").AddComponent<Text>();
        detailCardView.Description = AddChild(characterDetailCard, "Description").AddComponent<Text>();
        detailCardView.CardButton = AddChild(characterDetailCard, "CardButton").AddComponent<Button>();

        var eventResultView = new GameObject("EventResultView");
        var eventResultsView = eventResultView.AddComponent<EventResultsView>();
        eventResultsView.Title = AddChild(eventResultView, "Title").AddComponent<Text>();
        eventResultsView.Description = AddChild(eventResultView, "Description").AddComponent<Text>();
        eventResultsView.CharacterAnchor = AddChild(eventResultView, "CharacterAnchor").transform;
        eventResultsView.CloseButton = AddChild(eventResultView, "CloseButton").AddComponent<Button>();

        var gameManagerObject = new GameObject("GameManager");
        var portraitManager = gameManagerObject.AddComponent<PortraitManager>();
        portraitManager.CharacterCard = characterCard;
        portraitManager.CharacterDetailCard = characterDetailCard;
        // Each public Sprite field gets an empty Sprite named after the field, so a field Happy
        // holds a Sprite named "Happy", the name Program prints for a SpriteRenderer showing it.
        AddPlaceholders<Sprite>(portraitManager);
        AddPlaceholders<AudioClip>(gameManagerObject.AddComponent<SoundManager>());

        // Added last, so SendMessage runs its Awake after those of PortraitManager and
        // SoundManager.
        var gameManager = gameManagerObject.AddComponent<GameManager>();
        gameManager.CandidateSelector = candidateSelector;
        gameManager.ResidentsView = residentsView;
        gameManager.EventResultsAnchor = eventResultsAnchor;
        gameManager.InfoBox = infoBox;
        gameManager.StatusInfo = statusInfo;
        gameManager.HealthCounter = healthCounter;
        gameManager.KarmaCounter = karmaCounter;
        gameManager.EventResultViewPrefab = eventResultView;
        infoBoxView.NewGameButton.onClick.AddListener(gameManager.StartNewGame);

        // The stub's AddComponent runs no Awake, so it is sent by hand here, after all fields are
        // assigned, to each component of this object in the order added.
        gameManagerObject.SendMessage("Awake");
        return canvas;
    }

    static GameObject AddChild(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// Looks only at public instance fields whose declared type is exactly T, replacing any value
    /// already there with a new T named after the field.
    /// </summary>
    static void AddPlaceholders<T>(Component component) where T : Object, new()
    {
        foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(T))
            {
                field.SetValue(component, new T { name = field.Name });
            }
        }
    }
}
