/*
 * Serializable record holding a type, domain, chat id and a System.Drawing.Point location.
 */
using System;
using System.Drawing;

namespace IMPP.Client
{
    [Serializable]
    public class ConfigRecover
    {
        public string type { get; set; }

        public string domain { get; set; }

        public string chatId { get; set; }

        public Point location { get; set; }
    }
}
