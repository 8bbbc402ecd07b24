namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// The numbers are stored values; changing them changes how records already saved are read.
    /// </summary>
    public enum GroupType
    {
        WORK = 0,
        DISCUSS = 1,
        WorkGroup = WORK
    }
}
