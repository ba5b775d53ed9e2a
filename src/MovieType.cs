/// <summary>
/// Cutscene step kinds numbered 1 to 13, Move through BShow.
/// </summary>
internal enum MovieType
{
    Move = 1,
    Skill,
    CamraMove,
    CameraR,
    Action,
    Effect,
    Talk,
    Hurt,
    Turn,
    Shake,
    Sound,
    CameraFace,
    BShow
}
