/*
 * Wrapper types holding nested lists of SettingsFiled key/value entries, one inner list per
 * ArrayOfSettingsFiled.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using VELNEREL.Client;

namespace DataRecovery
{
    public class ArrayOfArrayOfSettingsFiled
    {
        public List<ArrayOfSettingsFiled> ArrayOfSettingsFiled { get; set; }
    }
    public class ArrayOfSettingsFiled
    {
        public List<SettingsFiled> SettingsFiled { get; set; }
    }
}
