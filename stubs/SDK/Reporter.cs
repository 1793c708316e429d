// Stands in for the in-game log viewer asset (Reporter): it is not in the game here, so it is never
// initialized, and the line the game hands it is only kept.
public static class Reporter
{
    public static bool Initialized
    {
        get { return false; }
    }

    public static string UserData;
}
