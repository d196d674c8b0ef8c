namespace NowhereProphet.Conflict
{
    /// <summary>
    /// The leader of one side. A leader that is not refreshed is exhausted.
    /// </summary>
    public class Leader : BoardToken
    {
        public bool isRefreshed;
    }
}
