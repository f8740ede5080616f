/// <summary>
/// One scored outcome: the affected character, the shown reason, and karma and health changes that
/// callers sum before applying.
/// </summary>
public class EventResult
{
    public Character Character;
    public string Reason; 
    public int KarmaDelta;
    public int HealthDelta;

    public EventResult(Character character, string reason, int karmaDelta, int healthDelta)
    {
        Character = character;
        Reason = reason;
        KarmaDelta = karmaDelta;
        HealthDelta = healthDelta;
    }
}
