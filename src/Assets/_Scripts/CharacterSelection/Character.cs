/*
 * Plain data for one selectable character: its enum name, shown name, description and an ordered
 * trait list, where each trait names the trait types it loves and hates and the event types that
 * give it a bonus or a penalty.
 */
using System.Collections.Generic;

public class Character
{
    public CharacterName Name;
    public string DisplayName;
    public List<CharacterTrait> Traits;
    public string Description;

    public Character(CharacterName name, string displayName, string description, List<CharacterTrait> traits)
    {
        Name = name;
        DisplayName = displayName;
        Traits = traits;
        Description = description;
    }
}

public class CharacterTrait
{
    public TraitType Type;
    public List<TraitType> Loves;
    public List<TraitType> Hates;
    public List<EventType> ActivityBonus;
    public List<EventType> ActivityPenalty;

    /// <summary>
    /// Keeps the four list references as given; TraitFactory builds fresh lists for each trait.
    /// </summary>
    public CharacterTrait(TraitType type, List<TraitType> loves, List<TraitType> hates, List<EventType> activityBonus, List<EventType> activityPenalty)
    {
        Type = type;
        Loves = loves;
        Hates = hates;
        ActivityBonus = activityBonus;
        ActivityPenalty = activityPenalty;
    }
}
