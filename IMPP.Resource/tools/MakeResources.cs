// Build step of IMPP.Resource: the pictures of the resource file are missing, so this writes
// IMPP.Resource.Properties.Resources.resources with a blank placeholder for every Bitmap and Icon
// that the Resources.*.Designer.cs pieces look up by name. Compiled with mcs and run under Mono,
// so the entries are serialized the way Mono's ResourceManager reads them back.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;

static class MakeResources
{
    // usage: MakeResources.exe OUTPUT.resources DESIGNER.cs...
    static int Main(string[] args)
    {
        var entry = new Regex(@"GetObject\(""([^""]+)""[^;]*;\s*return\s*\(\((?:global::)?System\.Drawing\.(Bitmap|Icon)\)");
        int count = 0;
        using (var writer = new ResourceWriter(args[0]))
        using (var bitmap = BlankPng(16))
        using (var icon = new Icon(new MemoryStream(BlankIcon(16))))
        {
            for (int i = 1; i < args.Length; i++)
            {
                foreach (Match m in entry.Matches(File.ReadAllText(args[i])))
                {
                    if (m.Groups[2].Value == "Icon")
                    {
                        writer.AddResource(m.Groups[1].Value, icon);
                    }
                    else
                    {
                        writer.AddResource(m.Groups[1].Value, bitmap);
                    }
                    count++;
                }
            }
            // Written here, while the pictures are still alive.
            writer.Generate();
        }
        Console.WriteLine("MakeResources: " + count + " placeholder resources -> " + args[0]);
        return count > 0 ? 0 : 1;
    }

    // A transparent size x size PNG picture (read back from PNG so that it serializes as one).
    internal static Bitmap BlankPng(int size)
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
    internal static byte[] BlankIcon(int size)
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
