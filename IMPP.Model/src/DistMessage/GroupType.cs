namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// The numbers are stored values; changing them changes how records already saved are read.
    /// </summary>
    public enum GroupType
    {
        WORK = 0,
        DISCUSS = 1,
        WorkGroup = 2 // its own value: as an alias of WORK, WORK.ToString() gave "WorkGroup", and the store's GroupType='WORK' rows were not found
    }
}
