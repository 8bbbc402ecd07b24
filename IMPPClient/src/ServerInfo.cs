/*
 * Holds the client's set of named server endpoints and chooses the protocol each endpoint should
 * be reached with.
 */
using System;
using IMPP.Client;
using IMPP.Common;

namespace IMPP.Client
{
    public class ServerInfo
    {
        public Server MultiAVServer { get; set; }

        public Server AVTurnServer { get; set; }

        public Server StatusServer { get; set; }

        public Server APPServer { get; set; }

        public Server VersionServer { get; set; }

        public Server HTTPFileServer { get; set; }

        public Server MessageServer { get; set; }

        public Server GateWayServer { get; set; }

        public Server GateWayServer_HTTP { get; set; }

        /// <summary>
        /// Checks six endpoints only; MultiAVServer, AVTurnServer and GateWayServer_HTTP may be
        /// null without making this true.
        /// </summary>
        public bool HasNullServer()
        {
            return StatusServer == null || APPServer == null || VersionServer == null || HTTPFileServer == null || MessageServer == null || GateWayServer==null;
        }
    }

    public class Server
    {
        public String Name { get; set; }

        public String IP { get; set; }

        public String Port { get; set; }
        public String Trait { get; set; }

        public String Riddle { get; set; }

        public String Domain { get; set; }

        public String Protocol { get; set; }

        public String ServerType { get; set; }

        /// <summary>
        /// Compares case-insensitively but returns Protocol as stored, so "HTTPS" comes back as
        /// "HTTPS", while "tcp" or any other value yields WinCommand.LinkType. Protocol must be
        /// non-null, or ToLower throws.
        /// </summary>
        public String GetProtocol()
        {
            if (Protocol.ToLower() != "http" && Protocol.ToLower() != "https")
            {
                return WinCommand.LinkType;
            }
            else
            {
                return Protocol;
            }
        }
    }
}
