/// <summary>
/// Action ids for AnimatorController.Play/PlayLoop (the same ids AnimatorController maps its states to:
/// Attack1..Attack10 are 1..10). CREATE is the character-creation show, the "Diyer" state (3002).
/// </summary>
public static class ACTION_ID
{
    public const int CREATE = 3002;
    public const int ATTACK_1 = 1;
    public const int ATTACK_3 = 3;
}
