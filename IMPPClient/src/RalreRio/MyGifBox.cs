using System;
using System.Drawing;

namespace RalreRio
{
    /// <summary>
    /// A picture copied from a chat box, put on the clipboard beside the plain bitmap: pasting it
    /// back into a compose box inserts the original file, so an animated GIF stays animated.
    /// </summary>
    [Serializable]
    public class MyGifBox
    {
        /// <summary>The picture's file.</summary>
        public string GifPath { get; set; }

        /// <summary>The picture itself.</summary>
        public Image Img { get; set; }
    }
}
