/// <summary>
/// The basketball frame: counts a thing flung into it (BullPlayerController.OnTongue).
/// </summary>
public class BasketballFrame : ChallengeObject
{
}
