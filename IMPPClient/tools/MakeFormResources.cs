// Build step of the client: the forms' .resx files are missing, so this writes one <Namespace>.<Form>.resources file
// for each class whose designer reads its pictures through a ComponentResourceManager, with a blank placeholder for
// every Image and Icon the designer looks up by name (other kinds are left out: GetObject answers null for them).
// Compiled with mcs together with 010's MakeResources (its blank pictures) and run under Mono, so the entries
// serialize as Mono reads them back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;

static class MakeFormResources
{
    // usage: MakeFormResources.exe OUTPUT_FOLDER SOURCE_FOLDER
    static int Main(string[] args)
    {
        var owner = new Regex(@"ComponentResourceManager\(typeof\(([A-Za-z0-9_.]+)\)\)");
        var space = new Regex(@"^\s*namespace\s+([A-Za-z0-9_.]+)", RegexOptions.Multiline);
        var entry = new Regex(@"\(\s*\(?\s*([A-Za-z0-9_.]+)\s*\)\s*\(?\s*resources\.GetObject\(""([^""]+)""\)");
        var forms = new SortedDictionary<string, SortedDictionary<string, bool>>();
        foreach (var file in Directory.GetFiles(args[1], "*.cs", SearchOption.AllDirectories))
        {
            string text = File.ReadAllText(file);
            Match o = owner.Match(text), n = space.Match(text);
            if (!o.Success || !n.Success) continue;
            string name = o.Groups[1].Value.Contains(".") ? o.Groups[1].Value : n.Groups[1].Value + "." + o.Groups[1].Value;
            SortedDictionary<string, bool> keys;
            if (!forms.TryGetValue(name, out keys)) forms[name] = keys = new SortedDictionary<string, bool>();
            foreach (Match m in entry.Matches(text))
            {
                string type = m.Groups[1].Value;
                if (type.EndsWith("Icon")) keys[m.Groups[2].Value] = true;
                else if (type.EndsWith("Image") || type.EndsWith("Bitmap")) keys[m.Groups[2].Value] = false;
            }
        }
        Directory.CreateDirectory(args[0]);
        using (var bitmap = MakeResources.BlankPng(16))
        using (var icon = new Icon(new MemoryStream(MakeResources.BlankIcon(16))))
        {
            foreach (var form in forms)
            {
                using (var writer = new ResourceWriter(Path.Combine(args[0], form.Key + ".resources")))
                {
                    foreach (var key in form.Value)
                    {
                        if (key.Value) writer.AddResource(key.Key, icon);
                        else writer.AddResource(key.Key, bitmap);
                    }
                    writer.Generate();
                }
            }
        }
        Console.WriteLine("MakeFormResources: " + forms.Count + " forms -> " + args[0]);
        return 0;
    }
}
