namespace Utilities.Lib.DBModel.Model
{
    /// <summary>
    /// 数据库访问方式：只读或读写
    /// </summary>
    public enum DBVisitType
    {
        Reader,
        ReadWrite
    }
}
