/*
 * Builds CharacterTrait objects from TraitType values: GetTraits maps a list of types through
 * GetTrait in order. GetTrait holds the fixed table of what each trait loves and hates and which
 * event types give it a bonus or a penalty. Each matched case builds new lists, so no two trait
 * objects share one. Relations are one-way: a trait listing another as loved or hated says nothing
 * about the other's lists.
 */
using System.Collections.Generic;

public static class TraitFactory
{
    /// <summary>
    /// One output entry per input, in input order: an empty input gives an empty list, duplicate
    /// types give separate trait objects, and a type GetTrait doesn't match adds a null entry.
    /// </summary>
    public static List<CharacterTrait> GetTraits(List<TraitType> types)
    {
        var result = new List<CharacterTrait>();
        foreach (var type in types)
        {
            result.Add(GetTrait(type));
        }
        return result;
    }

    public static CharacterTrait GetTrait(TraitType type)
    {
        switch (type)
        {
            case TraitType.Tentacle:
                return new CharacterTrait(type, 
                    new List<TraitType>(), 
                    new List<TraitType> {TraitType.Smoking, TraitType.Oriental},
                    new List<EventType> {EventType.Romance, EventType.CleaningDay, EventType.Party}, 
                    new List<EventType> {EventType.RentRaise});
            // Smoking loves itself, so two Smoking traits have each other's type in their loves
            // list; Tentacle, Plant and Clean hate it.
            case TraitType.Smoking:
                return new CharacterTrait(type, 
                    new List<TraitType> { TraitType.Smoking },
                    new List<TraitType>(),
                    new List<EventType>(), 
                    new List<EventType> {EventType.Romance, EventType.RentRaise, EventType.CookingNight});
            case TraitType.Invisible:
                return new CharacterTrait(type, 
                    new List<TraitType>(),
                    new List<TraitType> { TraitType.Attractive},
                    new List<EventType>(), 
                    new List<EventType> {EventType.Party, EventType.RentRaise});
            // Introvert hates Extrovert, yet Extrovert's hates list is empty; Extrovert loves
            // Attractive instead.
            case TraitType.Introvert:
                return new CharacterTrait(type, 
                    new List<TraitType> { TraitType.Plant, TraitType.Robot },
                    new List<TraitType> { TraitType.Extrovert },
                    new List<EventType>(), 
                    new List<EventType> {EventType.RentRaise, EventType.Party});
            case TraitType.Extrovert:
                return new CharacterTrait(type, 
                    new List<TraitType> { TraitType.Attractive },
                    new List<TraitType>(),
                    new List<EventType> {EventType.RentRaise, EventType.Party}, 
                    new List<EventType>());
            // Humanoid, Reckless and Cubistic carry no entries; in this table they appear only as
            // targets in other traits' lists, such as Vampire loving Humanoid, Tidy hating
            // Reckless, and Artistic and Cubist loving Cubistic.
            case TraitType.Humanoid:
                return new CharacterTrait(type, 
                    new List<TraitType>(),
                    new List<TraitType>(),
                    new List<EventType>(), 
                    new List<EventType>());
            case TraitType.WaterLover:
                return new CharacterTrait(type, 
                    new List<TraitType>(),
                    new List<TraitType>(),
                    new List<EventType>(), 
                    new List<EventType> { EventType.WaterDamage});
            // Plant loves WaterLover, which Robot hates; Vampire and Cubist both hate Plant, while
            // Introvert and PlantLover love it.
            case TraitType.Plant:
                return new CharacterTrait(type, 
                    new List<TraitType> {  TraitType.WaterLover },
                    new List<TraitType> { TraitType.Smoking },
                    new List<EventType>(), 
                    new List<EventType> { EventType.CookingNight});
            // Vampire has the most loved types, three, and the most penalty events, four, in this
            // table.
            case TraitType.Vampire:
                return new CharacterTrait(type, 
                    new List<TraitType> { TraitType.Humanoid, TraitType.Artistic, TraitType.Attractive },
                    new List<TraitType> { TraitType.Plant, TraitType.Invisible },
                    new List<EventType>(), 
                    new List<EventType> {EventType.CleaningDay, EventType.RentRaise, EventType.WaterDamage, EventType.CookingNight});
            // Cleaner and Clean love each other, but Cleaner hates Messy while Messy loves
            // Cleaner, and Artistic hates Cleaner.
            case TraitType.Cleaner:
                return new CharacterTrait(type, 
                    new List<TraitType> { TraitType.Clean, TraitType.Tidy },
                    new List<TraitType> { TraitType.Messy },
                    new List<EventType> { EventType.CleaningDay}, 
                    new List<EventType> {EventType.Party});
            case TraitType.Artistic:
                return new CharacterTrait(type, 
                    new List<TraitType> { TraitType.Cubistic },
                    new List<TraitType> { TraitType.Cleaner },
                    new List<EventType> {EventType.Party, EventType.CookingNight}, 
                    new List<EventType> {EventType.CleaningDay, EventType.RentRaise});
            // PlantLover hates Cubist, and Cubist hates Plant; Cubist is a separate type from
            // Cubistic.
            case TraitType.PlantLover:
                return new CharacterTrait(type, 
                    new List<TraitType> { TraitType.Plant},
                    new List<TraitType> { TraitType.Cubist},
                    new List<EventType>() {  EventType.CookingNight}, 
                    new List<EventType>());
            // Poor adds only penalties; RentRaise is a penalty for eight traits in this table and
            // a bonus for two, Extrovert and Attractive.
            case TraitType.Poor:
                return new CharacterTrait(type, 
                    new List<TraitType> (),
                    new List<TraitType>(),
                    new List<EventType>(), 
                    new List<EventType> {EventType.RentRaise, EventType.Party, EventType.WaterDamage});
            case TraitType.Cubist:
                return new CharacterTrait(type, 
                    new List<TraitType> {  TraitType.Robot, TraitType.Cubistic},
                    new List<TraitType> { TraitType.Plant},
                    new List<EventType> (), 
                    new List<EventType> {EventType.WaterDamage, EventType.RentRaise});
            // Attractive gives only bonuses; Invisible hates it, while Extrovert and Vampire love
            // it.
            case TraitType.Attractive:
                return new CharacterTrait(type, 
                    new List<TraitType>(),
                    new List<TraitType>(),
                    new List<EventType> {EventType.Romance, EventType.Party, EventType.RentRaise}, 
                    new List<EventType>());
            case TraitType.Messy:
                return new CharacterTrait(type, 
                    new List<TraitType> { TraitType.Cleaner },
                    new List<TraitType>(),
                    new List<EventType> { EventType.Party}, 
                    new List<EventType> { EventType.CleaningDay, EventType.WaterDamage});
            case TraitType.Clean:
                return new CharacterTrait(type, 
                    new List<TraitType> { TraitType.Cleaner },
                    new List<TraitType> { TraitType.Smoking, TraitType.Messy},
                    new List<EventType> { EventType.CleaningDay ,EventType.CookingNight}, 
                    new List<EventType>());
            // Tidy loves nothing; it hates Messy and Reckless, and its CleaningDay bonus mirrors
            // Messy's CleaningDay penalty.
            case TraitType.Tidy:
                return new CharacterTrait(type, 
                    new List<TraitType>(),
                    new List<TraitType> { TraitType.Messy , TraitType.Reckless},
                    new List<EventType> { EventType.CleaningDay }, 
                    new List<EventType> { EventType.Party});
            // Robot hates WaterLover, yet Introvert and Cubist love Robot.
            case TraitType.Robot:
                return new CharacterTrait(type,
                    new List<TraitType>(),
                    new List<TraitType> { TraitType.WaterLover },
                    new List<EventType>(), 
                    new List<EventType> {EventType.Romance, EventType.WaterDamage, EventType.CookingNight});

            // Oriental gives only the CookingNight bonus; Tentacle hates it.
            case TraitType.Oriental:
                return new CharacterTrait(type, 
                    new List<TraitType>(),
                    new List<TraitType>(),
                    new List<EventType> { EventType.CookingNight },
                    new List<EventType>());
            case TraitType.Reckless:
                return new CharacterTrait(type, 
                    new List<TraitType>(),
                    new List<TraitType>(),
                    new List<EventType>(), 
                    new List<EventType>());
            case TraitType.Cubistic:
                return new CharacterTrait(type, 
                    new List<TraitType>(),
                    new List<TraitType>(),
                    new List<EventType>(), 
                    new List<EventType>());
            default:
                return null;
        }
    }
}
