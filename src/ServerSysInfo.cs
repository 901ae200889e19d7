/// <summary>
/// Server system notices. The stand-in and the client use none, so no callback is registered.
/// </summary>
public static class ServerSysInfo
{
    public static void RegistNetCallbacks()
    {
    }
}
