/*
 * Splits a Jabber address of the form name@domain/resource into its three parts, or takes them
 * separately, and rebuilds the bare or full string form. The getters only join whatever parts are
 * set, so a partially parsed address rebuilds without stray separators.
 */
namespace com.vision.smack
{
    using System;
    using System.Text;

    public class Jid
    {
        public Jid(string p_all_name)
        {
            // Resource defaults to empty; a null or empty input leaves Name and Domain null.
            this.Resource = "";
            if (!string.IsNullOrEmpty(p_all_name))
            {
                if (p_all_name.Contains("/"))
                {
                    // Only the first '/' splits, so "u@d/a/b" gives Resource "a/b", Name "u",
                    // Domain "d".
                    int index = p_all_name.IndexOf('/');
                    this.Resource = p_all_name.Substring(index + 1);
                    // A name with '/' but no '@' leaves one element, which becomes the Name only;
                    // Domain stays null.
                    string[] strArray = p_all_name.Substring(0, index).Split(new char[] { '@' });
                    this.Name = strArray[0];
                    this.Domain = strArray.Length > 1 ? strArray[1] : null;
                }
                else if (p_all_name.Contains("@"))
                {
                    char[] separator = new char[] { '@' };
                    // "a@b@c" splits into three parts; Name is "a", Domain is "b" and "c" is
                    // dropped.
                    string[] strArray2 = p_all_name.Split(separator);
                    this.Name = strArray2[0];
                    this.Domain = strArray2[1];
                }
                else
                {
                    this.Name = p_all_name;
                }
            }
        }

        public Jid(string p_name, string p_domain)
            : this(p_name, p_domain, "")
        {
        }

        public Jid(string p_name, string p_domain, string p_resource)
        {
            this.Name = p_name;
            this.Domain = p_domain;
            this.Resource = p_resource;
        }

        public string getBareJid()
        {
            string str;
            StringBuilder builder = new StringBuilder();
            // An empty Name with a Domain set yields "@domain".
            if (string.IsNullOrEmpty(this.Name))
            {
                str = "";
            }
            else
            {
                str = "" + this.Name;
            }
            builder.Append(str);
            if (!string.IsNullOrEmpty(this.Domain))
            {
                builder.Append("@").Append(this.Domain);
            }
            return builder.ToString();
        }

        public string getChatRoomNick()
        {
            return this.ToString();
        }

        public override string ToString()
        {
            // Without a resource the bare form is returned, so no trailing "/" appears.
            if (string.IsNullOrEmpty(this.Resource))
            {
                return this.getBareJid();
            }
            return (this.getBareJid() + "/" + this.Resource);
        }

        public string Domain { get; set; }

        public string Name { get; set; }

        public string Resource { get; set; }
    }
}
