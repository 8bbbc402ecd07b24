namespace IMPP.Model.DistMessage
{
    /// <summary>
    /// The numbers are stored values; changing them changes how records already saved are read.
    /// </summary>
    public enum GroupType
    {
        WORK = 0,
        DISCUSS = 1
    }
}
