/*
 * Adds a Parent extension that finds a process's parent through Windows performance counters. The
 * process ID is first mapped to its counter instance name, then that instance's "Creating Process
 * ID" counter gives the parent's ID. Any exception in either step yields null.
 */
using System;
using System.Diagnostics;

namespace IMPP.Client.Framework.Utils
{
    public static class UtilsProcess
    {
        private static string FindIndexedProcessName(int pid)
        {
            try
            {
                var processName = Process.GetProcessById(pid).ProcessName;
                var processesByName = Process.GetProcessesByName(processName);
                string processIndexdName = null;

                for (var index = 0; index < processesByName.Length; index++)
                {
                    // Same-named processes get instances "app", "app#1", "app#2"; each one's ID
                    // Process counter is read until it equals pid.
                    processIndexdName = index == 0 ? processName : processName + "#" + index;
                    var processId = new PerformanceCounter("Process", "ID Process", processIndexdName);
                    if ((int)processId.NextValue() == pid)
                    {
                        return processIndexdName;
                    }
                }

                return processIndexdName;
            }
            catch (Exception)
            {

                return null;
            }

        }

        private static Process FindPidFromIndexedProcessName(string indexedProcessName)
        {
            try
            {
                var parentId = new PerformanceCounter("Process", "Creating Process ID", indexedProcessName);
                // GetProcessById throws when the parent ID no longer belongs to a running process,
                // and the catch turns that into null.
                return Process.GetProcessById((int)parentId.NextValue());
            }
            catch (Exception)
            {

                return null;
            }
         
        }

        public static Process Parent(this Process process)
        {
            return FindPidFromIndexedProcessName(FindIndexedProcessName(process.Id));
        }
    }
}
