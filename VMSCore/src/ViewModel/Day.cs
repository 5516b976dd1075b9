namespace VMSCore.ViewModel
{
    /// <summary>
    /// Day of a Schedule, numbered from Saturday as the platform's week starts.
    /// </summary>
    public enum Day
    {
        Saturday = 1,
        Sunday = 2,
        Monday = 3,
        Tuesday = 4,
        Wednseday = 5,
        Thursday = 6,
        Friday = 7
    }
}
