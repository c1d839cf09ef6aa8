// Ad/analytics bridge stand-in: see README.md. It shows no ads and sends nothing: it prints what
// it is asked.
public static class Platform
{
    /// The analytics event of a claimed daily bonus (the day is the parameter).
    public const string DAILYBONUS_DAY = "DAILYBONUS_DAY";

    /// Shows the platform's featured-apps view.
    public static void ShowFeatureView()
    {
        System.Console.WriteLine("Platform: ShowFeatureView");
    }

    public static void FlurryLogEvent(string eventName, int value)
    {
        System.Console.WriteLine("Platform: FlurryLogEvent " + eventName + " " + value);
    }
}
