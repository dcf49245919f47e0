/// <summary>
/// Five connection phases numbered 0 to 4 in declared order, starting at Disconnected.
/// </summary>
public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}
