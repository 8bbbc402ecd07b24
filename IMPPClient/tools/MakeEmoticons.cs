// Build step of the client: the default emoticons (Emoticons/Face_N.gif beside the exe, the files the face picker
// lists and the "#img#Face_N.gif#/img#" references of a message name) are missing, so this writes a plain placeholder
// picture for every Face_N.gif that Business/MessageAlert/FaceDescription.cs names: a light 24 x 24 square with a
// frame, so that an emoticon is seen where it stands in a message. Compiled with mcs and run under Mono.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

static class MakeEmoticons
{
    // usage: MakeEmoticons.exe OUTPUT_FOLDER FaceDescription.cs
    static int Main(string[] args)
    {
        Directory.CreateDirectory(args[0]);
        var names = Regex.Matches(File.ReadAllText(args[1]), @"""(Face_\d+\.gif)""").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
        using (var bitmap = new Bitmap(24, 24))
        {
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.FromArgb(255, 236, 179));
                g.DrawRectangle(Pens.DarkOrange, 0, 0, 23, 23);
            }
            foreach (string name in names)
            {
                bitmap.Save(Path.Combine(args[0], name), ImageFormat.Gif);
            }
        }
        Console.WriteLine("MakeEmoticons: " + names.Count + " placeholders in " + args[0]);
        return names.Count > 0 ? 0 : 1;
    }
}
