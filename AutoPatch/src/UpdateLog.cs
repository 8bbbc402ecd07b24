/*
 * Counts update failures per day in PatchCount.xml in the base directory. WriteFailLog first
 * creates the file with an empty Download root if it is missing. It then increments the noft
 * attribute of today's Date element, or appends a new one starting at 1, and saves. Any error is
 * logged, and the change is not saved.
 */
using System;
using System.IO;
using System.Xml.Schema;
using System.Xml;

namespace AutoPatch
{
  public class UpdateLog
  {
    public void WriteFailLog()
    {
      try
      {
        string path = GetFailLogPath();
        if (!File.Exists(path)) CreateFailLog();
        XmlDocument doc = new XmlDocument();
        doc.Load(path);

        XmlNodeList nl = doc.SelectSingleNode("Download").ChildNodes;
        bool hasAdd = false;
        foreach (object obj in nl)
        {
          // Dates are compared as yyyyMMdd strings, and only the first match is updated; a stored
          // count of 3 becomes 4.
          if ((obj as XmlElement).GetAttribute("today") == DateTime.Today.ToString("yyyyMMdd"))
          {
            // A non-numeric noft makes int.Parse throw, so nothing is saved.
            int noft = int.Parse((obj as XmlElement).GetAttribute("noft")) + 1;
            (obj as XmlElement).SetAttribute("noft", noft.ToString());
            hasAdd = true;
            break;
          }
        }

        if (!hasAdd)
        {
          XmlNodeList temp = doc.GetElementsByTagName("Download");

          XmlElement date = doc.CreateElement("Date");
          date.SetAttribute("today", DateTime.Today.ToString("yyyyMMdd"));
          date.SetAttribute("noft", "1");
          temp.Item(0).AppendChild(date);
        }

        doc.Save(path);
      }
      catch (Exception exc)
      {
        var logger = new ErrorLog();
        logger.WriteErrorLog(exc);
      }
    }

    private string GetFailLogPath()
    {
      return AppDomain.CurrentDomain.BaseDirectory + "\\PatchCount.xml";
    }

    private void CreateFailLog()
    {
      var doc = new XmlDocument();
      XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
      doc.AppendChild(dec);
      XmlElement root = doc.CreateElement("Download");
      doc.AppendChild(root);
      String path = GetFailLogPath();
      doc.Save(path);
    }
  }
}
