/*
 * Collects machine identifiers for device binding: the computer name from the environment, the
 * processor ID from WMI's Win32_Processor class, and the operating system name from OSystemInfo.
 * Each getter catches any exception and returns the string "unknow" instead, so callers get that
 * marker rather than an exception.
 */
using Microsoft.Win32;
using System;
using System.Management;

namespace IMPP.Client
{
    /// <summary>
    /// 获取各种设备特征属性的方法
    /// </summary>
    public class BindInfoHelper
    { 
        /// <summary>
        /// 获取电脑名称
        /// </summary>
        public static string GetComputerName()
        {
            try
            {
                return Environment.MachineName;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// 获取CPUID
        /// </summary>
        public static string GetCpuID()
        {
            try
            {
                // Stays empty when WMI reports no processor instances, so in that case an empty
                // string is returned, not "unknow".
                string cpuInfo = "";//cpu序列号
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                // With several processor instances each pass overwrites cpuInfo, so the ID of the
                // last instance enumerated is returned; a null ProcessorId value throws inside the
                // loop and lands in the catch.
                foreach (ManagementObject mo in moc)
                {
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }
                return cpuInfo;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// 获取操作系统类型
        /// </summary>
        public static string GetSystemType()
        {
            try
            {
                return new OSystemInfo().OSystemName;
            }
            catch
            {
                return "unknow";
            }
        }
    }
}
