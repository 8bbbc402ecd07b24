using System;
using System.Windows.Forms;

namespace IMPP.RaldeRia
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：参数为客户端传入的 imppralderia: 数据
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new frmMain(args));
        }
    }
}
