/// <summary>
/// Type of the wait-for-server overlay (UIWaitServer.ShowInType). REQUEST_SEVER is shown when the
/// game connection fails and times out after 10 s.
/// </summary>
public enum ServerWaitType
{
    REQUEST_SEVER = 1,
}
