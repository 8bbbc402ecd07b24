using System;
using System.Windows.Forms;

namespace DataRecovery
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。args[0]: 需迁移数据的总字节数，args[1]: 数据大小的显示文字
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(args));
        }
    }
}
