namespace LANTEBEX.GManager
{
    /// <summary>
    /// Reply flag values of the service. A reply whose flag is NoError (0) carries no field, so
    /// the service could not give the reading (MessageMgr.GenReturnStr writes it as "ERR,...").
    /// </summary>
    internal static class FailCause
    {
        public const int NoError = 0;
    }
}
