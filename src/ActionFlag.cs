/// <summary>
/// Action ids below eActionBegin are play-once actions (attacks 1..10, pick 101, fly 102, wing 103,
/// practice 104); the loop states (stand 1001, run 1003, ...) start above it.
/// </summary>
public enum ActionFlag
{
    eActionBegin = 1000,
}
