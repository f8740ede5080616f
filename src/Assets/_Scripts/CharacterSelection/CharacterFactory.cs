/*
 * Turns a CharacterName into a new Character with its shown name, description and trait list;
 * TraitFactory.GetTraits builds the traits from the listed TraitType values, in the order written.
 * Each call builds new Character, trait and list objects, so changing one result does not reach
 * another. A character's loves, hates, bonuses and penalties are simply those of its traits, and
 * repeats across traits are kept, not merged. Names with no case return null.
 */
using System.Collections.Generic;

public static class CharacterFactory
{
    public static Character GetCharacter(CharacterName name)
    {
        // Unlisted names fall to default and give null, so callers need a null check before using
        // the result.
        switch (name)
        {
            case CharacterName.MrBlöbberssön:
                // Traced: Artistic gives the bonuses Party and CookingNight, and Messy adds Party.
                // The penalties include CookingNight from Plant and Party from Poor, so both
                // events land in both lists.
                return new Character(name, "Mr. Blöbberssön", "Blöbberssön is a mystery",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Plant, TraitType.Artistic, TraitType.WaterLover, TraitType.Poor, TraitType.Messy
                    }));
            // Humanoid and Reckless add nothing; Messy gives the only bonus, Party, while Smoking
            // and Messy give five distinct penalties.
            case CharacterName.MrNicePersonality:
                return new Character(name, "Mr. Nice Personality",
                    "Mr. Nice Personality shines especially with his inner qualities.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.Smoking, TraitType.Messy, TraitType.Reckless
                    }));
            // CleaningDay is a bonus via Tentacle and a penalty via Messy; WaterDamage comes twice
            // as a penalty, from WaterLover and Messy.
            case CharacterName.Squid1:
                return new Character(name, 
                    "Squidy",
                    "Squidy is a happy Squid who likes Game Jamming a lot.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Tentacle, TraitType.WaterLover, TraitType.Messy
                    })); 
            // No bonuses at all: Invisible and Introvert each add Party and RentRaise as
            // penalties, and Cubistic adds nothing.
            case CharacterName.Blank:
                return new Character(name,
                    "Blank",
                    "Invisible. Gets annoyed by people bumping into him. Is good at sneaking around",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Invisible, TraitType.Introvert, TraitType.Cubistic
                    }));
            // Same traits as MrNicePersonality except WaterLover in place of Reckless, which makes
            // WaterDamage a penalty twice, with Messy's.
            case CharacterName.SailorPete:
                return new Character(name,
                    "Sailor Pete",
                    "Likes - Indie rock, Romantic walks on the seaside. Dislikes - Landlubbers, Tornadoes, Hipsters",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.WaterLover, TraitType.Messy, TraitType.Smoking
                    }));
            
            // Party ends up once as a bonus, via Attractive, and twice as a penalty, via Introvert
            // and Tidy; RentRaise lands once in each list.
            case CharacterName.Alicia:
                return new Character(name,
                    "Alicia",
                    "Hellaqueer, optimist, introvert & bookworm, bartender - likes to keep to herself at home to recharge, but is friendly to other, - likes to keep the kitchen spotless, hates vacuuming, secret talent: awesome at keeping house plants alive, can't tolerate: conflicts & crowds",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.Introvert, TraitType.PlantLover, TraitType.Attractive, TraitType.Tidy
                    }));
            // Bonuses are CleaningDay from Cleaner and CookingNight from Oriental; Party from
            // Cleaner is the one penalty.
            case CharacterName.Butler:
                return new Character(name,
                    "B. Utler",
                    "Mr. Utler's job is to clean the house of his client who is always off adventuring. Whenever master is home he makes a terrible mess!",
                        TraitFactory.GetTraits(new List<TraitType>()
                        {
                            TraitType.Humanoid, TraitType.Cleaner, TraitType.Oriental
                        }));
            // Seven traits, the longest list here; Cubist and Artistic both love Cubistic, which
            // this character also holds, and Cubist and Cubistic are separate entries.
            case CharacterName.MarcelMetzinger:
                return new Character(name,
                    "Marcel Metzinger",
                    "First and foremost, Marcel is an angular personality and considers himself of the dynamic Avant-garde. Some days he might lose sense of time and reality, and appear rude and anguished, while struggling to keep himself from falling apart. But often he is jovial and wildly philosophical; pondering the world from multiple points of view, while enjoying a glass of Parisian wine.", 
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.Artistic, TraitType.Poor, TraitType.Cubist, TraitType.Attractive, TraitType.Messy, TraitType.Cubistic
                    }));
            // CookingNight is added as a bonus twice, by PlantLover and by Oriental.
            case CharacterName.LoFat:
                return new Character(name,
                    "Lo Fat",
                    "The mysterious man of an orient origin can never be seen around the fridge. Mysterious indeed.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.Introvert, TraitType.PlantLover, TraitType.Oriental
                    }));
            // No Humanoid here; Party is a bonus via Messy but a penalty via both Introvert and
            // Poor.
            case CharacterName.Muru:
                return new Character(name,
                    "Muru",
                    "A little awkward creature currently in the process of overcoming its shyness and an eccentric personality.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Introvert, TraitType.Poor, TraitType.Messy
                    }));
            // Vampire loves Humanoid and Attractive, both held by this same character; RentRaise
            // is a penalty via Vampire and a bonus via Attractive.
            case CharacterName.Vamp:
                return new Character(name,
                    "Vamp",
                    "Mr. Vamp is a renowned businessman and a philanthropist. For some reason, he is often accused of dealing with occult forces, obviously erroneously.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.Vampire, TraitType.Attractive
                    }));
            // Introvert loves Robot and Cleaner loves Tidy, so this list holds types that its own
            // traits love.
            case CharacterName.Sviivooja220:
                return new Character(name,
                    "Sviivooja 220",
                    "Lonely cleaning robot that fills its life with endless daily chores.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                       TraitType.Robot, TraitType.Introvert, TraitType.Cleaner, TraitType.Tidy
                    }));
            // Bonuses: CleaningDay twice, from Clean and Tidy, and CookingNight from Clean.
            // Penalties: Party from Tidy, plus RentRaise and Party from Introvert.
            case CharacterName.OG:
                return new Character(name,
                    "OG",
                    "Never responds to anything or shows any emotions. Just stares at you always with the same expression.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Clean, TraitType.Tidy, TraitType.Introvert
                    }));
            // RentRaise is a penalty twice, via Introvert and Smoking; Reckless contributes no
            // entries.
            case CharacterName.Landlord:
                return new Character(name,
                    "Landlord",
                    "Enjoys dry places. The less people around, the better.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.Introvert, TraitType.Smoking, TraitType.Reckless
                    }));
            // Party is a bonus twice, via Extrovert and Artistic; RentRaise is a bonus via
            // Extrovert and a penalty via Artistic.
            case CharacterName.MobRoss:
                return new Character(name,
                    "Mob Ross",
                    "Artistic to the core. Hates fake, but loves everyone.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.Extrovert, TraitType.Artistic
                    }));
            // Poor brings the penalties RentRaise, Party and WaterDamage, while Clean brings the
            // bonuses CleaningDay and CookingNight.
            case CharacterName.Prototyyppi:
                return new Character(name,
                    "Prototyyppi",
                    "Was recently fired and is looking for work. Willing to do dangerous stunts.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.Clean, TraitType.Reckless, TraitType.Poor,TraitType.Cubistic
                    }));
            // Same trait types as Vamp but with Introvert in place of Vampire; RentRaise and Party
            // are each a bonus via Attractive and a penalty via Introvert.
            case CharacterName.Matti:
                return new Character(name,
                    "Matti",
                    "A socially awkward Finnish fella. Tells bad jokes, hosts parties for friends and always has second thoughts of everything.",
                    TraitFactory.GetTraits(new List<TraitType>()
                    {
                        TraitType.Humanoid, TraitType.Introvert, TraitType.Attractive
                    }));
            default:
                return null;
        }
    }
}
