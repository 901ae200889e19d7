// Stands in for the TrackingIO install-tracking SDK: an analytics service, not rebuilt; it records nothing.
public static class TrackingIOManager
{
    public static void login(string account) { }
}
