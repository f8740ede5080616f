/*
 * Publishes inspector-assigned card prefabs and character portraits as static members, so plain
 * classes and other views can reach them without a scene reference. Initialize must run before any
 * card is instantiated or a sprite is looked up, because the statics stay null until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class PortraitManager : MonoBehaviour
{
    public GameObject CharacterCard;
    public GameObject CharacterDetailCard;
    public Sprite MrBlöbberssön;
    public Sprite MrNicePersonality;
    public Sprite Squid1;
    public Sprite SailorPete;
    public Sprite Alicia;
    public Sprite Butler;
    public Sprite MarcelMetzinger;
    public Sprite LoFat;
    public Sprite Muru;
    public Sprite Vamp;
    public Sprite Sviivooja220;
    public Sprite OG;
    public Sprite Landlord;
    public Sprite MobRoss;
    public Sprite Prototyyppi;
    public Sprite Matti;
    public Sprite Blank;

    public static GameObject CharacterCardPrefab;
    public static GameObject CharacterDetailCardPrefab;

    public static Dictionary<CharacterName, Sprite> SpriteOwners;

    public PortraitManager()
    {
    }

    public void Initialize()
    {
        // ResidentView and EventResultsView instantiate cards through these static copies.
        CharacterCardPrefab = CharacterCard;
        CharacterDetailCardPrefab = CharacterDetailCard;
        // A new dictionary is built on each call. An inspector field left empty maps its name to a
        // null sprite.
        SpriteOwners = new Dictionary<CharacterName, Sprite>();
        SpriteOwners.Add(CharacterName.MrBlöbberssön, MrBlöbberssön);
        SpriteOwners.Add(CharacterName.MrNicePersonality, MrNicePersonality);
        SpriteOwners.Add(CharacterName.Squid1, Squid1);
        SpriteOwners.Add(CharacterName.Blank, Blank);
        SpriteOwners.Add(CharacterName.SailorPete, SailorPete);
        SpriteOwners.Add(CharacterName.Alicia, Alicia);
        SpriteOwners.Add(CharacterName.Butler, Butler);
        SpriteOwners.Add(CharacterName.MarcelMetzinger, MarcelMetzinger);
        SpriteOwners.Add(CharacterName.LoFat, LoFat);
        SpriteOwners.Add(CharacterName.Muru, Muru);
        SpriteOwners.Add(CharacterName.Vamp, Vamp);
        SpriteOwners.Add(CharacterName.Sviivooja220, Sviivooja220);
        SpriteOwners.Add(CharacterName.OG, OG);
        SpriteOwners.Add(CharacterName.Landlord, Landlord);
        SpriteOwners.Add(CharacterName.MobRoss, MobRoss);
        SpriteOwners.Add(CharacterName.Prototyyppi, Prototyyppi);
        SpriteOwners.Add(CharacterName.Matti, Matti);
    }

    public static Sprite GetSprite(CharacterName characterName)
    {
        // A name without a mapping throws KeyNotFoundException.
        return SpriteOwners[characterName];
    }


}
