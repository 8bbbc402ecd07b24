/*
 * Supplies the CAS address, Tickets.TokenUrl or an empty string when it equals String.Empty, and a
 * fixed CAS request count of 5.
 */
using IMPP.Common.Soap;
using System;

namespace IMPP.Client
{
    public static class ServiceTicket
    {
        public static string CASUrl()
        {
            string casUrl = "";
            if (Tickets.TokenUrl != String.Empty)
            {
                casUrl = Tickets.TokenUrl;
            }
            return casUrl;
        }

        public static int CASRequestCount()
        {
            return 5;
        }
    }
}
