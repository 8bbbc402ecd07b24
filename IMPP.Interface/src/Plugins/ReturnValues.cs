using System;
using System.Collections.Generic;
using IMPP.Common;

namespace IMPP.Interface.Plugins
{
    /// <summary>The return codes of the client's interface calls: 0 is success; each call has its own codes.</summary>
    public static class ReturnValue
    {
        public const int OK = 0;
        public const int Error = -1;

        public static class ShowPluginForm
        {
            public const int NoPlugin = 1;
        }

        public static class GetPluginParameter
        {
            public const int NoPlugin = 1;
            public const int NoKey = 2;
        }

        public static class OpenWorkGroup
        {
            public const int NoChatObject = 1;
        }

        public static class DissolveWorkGroup
        {
            public const int IDisNull = 1;
            public const int NoChatObject = 2;
        }
    }

    /// <summary>The answer of one of the client's interface calls: a code of ReturnValue and the exception that stopped it.</summary>
    public class PluginInterfaceReturnValue
    {
        public int ReturnCode { get; set; }

        public Exception Exception { get; set; }
    }

    public class ShowPluginFormReturnValue : PluginInterfaceReturnValue
    {
    }

    public class OpenP2PChatReturnValue : PluginInterfaceReturnValue
    {
    }

    public class CreateWorkGroupReturnValue : PluginInterfaceReturnValue
    {
        /// <summary>The new work group's JID.</summary>
        public string ID { get; set; }
    }

    public class OpenWorkGroupReturnValue : PluginInterfaceReturnValue
    {
    }

    public class DissolveWorkGroupReturnValue : PluginInterfaceReturnValue
    {
    }

    public class GetPluginParameterReturnValue : PluginInterfaceReturnValue
    {
        public string Value { get; set; }
    }

    public class ShowSelectUserFormReturnValue : PluginInterfaceReturnValue
    {
        public List<UserInfo> UserList { get; set; }

        public List<Department> DepartmentList { get; set; }
    }
}
