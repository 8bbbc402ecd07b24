// Build step of the client (001): the forms' .resx files are missing, so this writes one
// <namespace>.<Form>.resources for every designer piece that makes a ComponentResourceManager(typeof(Form)),
// with a blank placeholder for each picture or icon the piece looks up (resources.GetObject("name")).
// Compiled with mcs and run under Mono, so the entries are serialized the way Mono's ResourceManager reads them back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;

static class MakeFormResources
{
    // usage: MakeFormResources.exe OUTPUT_DIR SOURCE.cs...
    static int Main(string[] args)
    {
        var manager = new Regex(@"ComponentResourceManager\(typeof\(([A-Za-z0-9_.]+)\)\)");
        var ns = new Regex(@"^\s*namespace\s+([A-Za-z0-9_.]+)", RegexOptions.Multiline);
        var entry = new Regex(@"\(\((?:System\.Drawing\.)?(Image|Icon|Bitmap)\)\(resources\.GetObject\(""([^""]+)""\)\)");
        var forms = new Dictionary<string, Dictionary<string, string>>();
        for (int i = 1; i < args.Length; i++)
        {
            string text = File.ReadAllText(args[i]);
            Match m = manager.Match(text);
            Match n = ns.Match(text);
            if (!m.Success || !n.Success)
            {
                continue;
            }
            string type = m.Groups[1].Value;
            string name = type.Contains(".") ? type : n.Groups[1].Value + "." + type;
            Dictionary<string, string> keys;
            if (!forms.TryGetValue(name, out keys))
            {
                forms[name] = keys = new Dictionary<string, string>();
            }
            foreach (Match e in entry.Matches(text))
            {
                keys[e.Groups[2].Value] = e.Groups[1].Value;
            }
        }
        Directory.CreateDirectory(args[0]);
        int count = 0;
        using (var bitmap = BlankPng(16))
        using (var icon = new Icon(new MemoryStream(BlankIcon(16))))
        {
            foreach (var form in forms)
            {
                using (var writer = new ResourceWriter(Path.Combine(args[0], form.Key + ".resources")))
                {
                    foreach (var key in form.Value)
                    {
                        if (key.Value == "Icon")
                        {
                            writer.AddResource(key.Key, icon);
                        }
                        else
                        {
                            writer.AddResource(key.Key, bitmap);
                        }
                        count++;
                    }
                    writer.Generate();
                }
            }
        }
        Console.WriteLine("MakeFormResources: " + forms.Count + " forms, " + count + " placeholder resources -> " + args[0]);
        return 0;
    }

    // A transparent size x size PNG picture (read back from PNG so that it serializes as one).
    static Bitmap BlankPng(int size)
    {
        var ms = new MemoryStream();
        using (var blank = new Bitmap(size, size, PixelFormat.Format32bppArgb))
        {
            blank.Save(ms, ImageFormat.Png);
        }
        ms.Position = 0;
        return new Bitmap(ms);
    }

    // A transparent size x size 32-bit icon (one DIB image with its AND mask).
    static byte[] BlankIcon(int size)
    {
        int maskRow = ((size + 31) / 32) * 4;
        int imageSize = 40 + size * size * 4 + maskRow * size;
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write((short)0); w.Write((short)1); w.Write((short)1);
        w.Write((byte)size); w.Write((byte)size); w.Write((byte)0); w.Write((byte)0);
        w.Write((short)1); w.Write((short)32); w.Write(imageSize); w.Write(6 + 16);
        w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
        w.Write(0); w.Write(size * size * 4 + maskRow * size); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
        w.Write(new byte[size * size * 4]);
        var mask = new byte[maskRow * size];
        for (int i = 0; i < mask.Length; i++) mask[i] = 0xFF;
        w.Write(mask);
        w.Flush();
        return ms.ToArray();
    }
}
