/*
 * Maps character names to greeting clips in a static dictionary filled by Initialize. GetGreeting
 * throws KeyNotFoundException for any name not added, and only four names are added.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip MrNicePersonality_Greeting;
    public AudioClip Squid1_Greeting;
    public AudioClip Blank_Greeting;

    public static Dictionary<CharacterName, AudioClip> Greetings;

    public SoundManager()
    {
    }

    public void Initialize()
    {
        Greetings = new Dictionary<CharacterName, AudioClip>();
        Greetings.Add(CharacterName.MrBlöbberssön, MrNicePersonality_Greeting);
        Greetings.Add(CharacterName.MrNicePersonality, MrNicePersonality_Greeting);
        Greetings.Add(CharacterName.Squid1, Squid1_Greeting);
        Greetings.Add(CharacterName.Blank, Blank_Greeting);
    }

    public static AudioClip GetGreeting(CharacterName characterName)
    {
        return Greetings[characterName];
    }
}
