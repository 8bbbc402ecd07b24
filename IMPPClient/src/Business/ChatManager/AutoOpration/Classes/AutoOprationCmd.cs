using System.Collections.Generic;

namespace IMPP.Client.Business.ChatManager.AutoOpration.Classes
{
    /// <summary>
    /// 自动化指令结构化格式类型
    /// </summary>
    public class AutoOprationCmd
    {
        /// <summary>
        /// 指令标题
        /// </summary>
        public string cmdtitle { get; set; }
        /// <summary>
        /// 指令集合
        /// </summary>
        public List<OperatCMD> operatcmd { get; set; }
    }

    /// <summary>
    /// 单条自动化指令
    /// </summary>
    public class OperatCMD
    {
        /// <summary>
        /// 流水编号
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 对应父指令流水编号
        /// </summary>
        public string pid { get; set; }
        /// <summary>
        /// 序号，不设置或设置错误的按自定义显示（2016年11月10日 调整）
        /// </summary>
        public string sn { get; set; }
        /// <summary>
        /// 指令内容
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 指令优先级,控制方法(2016年11月11日 调整)
        /// 指令展示为树形结构
        /// level==0,该指令为最顶层级指令，自身可执行
        /// level==1,该指令是level==0指令的子指令，其自身不能执行，需等父指令执行完毕自动执行，否则按钮可用状态为disable设置
        ///     其自身存在子指令，执行完毕后再执行其子指令
        /// level==2,以此类推...
        /// 父指令与子指令属性的配置，需通过pid和sn的关联来设置
        /// 程序设计上默认系统支持10级，pid与sn需配对使用，处于同一级指令的pid需一致
        /// </summary>
        public int level { get; set; }
        /// <summary>
        /// 指令类型
        /// type==1,按照协议序号按列展示（2016年11月10日删除）
        /// type==2,按照协议依次展示样式内容（原展示内容）
        /// type==3,自动化指令按树形结构排列
        /// </summary>
        public string type { get; set; }
    }
}
