namespace IMPP.Common
{
    /// <summary>
    /// 选中的部门：部门编号和名称
    /// </summary>
    public class Department
    {
        public string ID { get; set; }

        public string Name { get; set; }
    }
}
