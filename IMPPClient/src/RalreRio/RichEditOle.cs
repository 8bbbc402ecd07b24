using System.Collections.Generic;

namespace RalreRio
{
    /// <summary>
    /// The objects of a ChatRichTextBox as RichEdit's OLE interface lists them: each embedded
    /// control with its character position.
    /// </summary>
    public class RichEditOle
    {
        private readonly ChatRichTextBox _richTextBox;

        internal RichEditOle(ChatRichTextBox richTextBox)
        {
            _richTextBox = richTextBox;
        }

        /// <summary>Every embedded object, in text order.</summary>
        public List<REOBJECT> GetAllREOBJECT()
        {
            return _richTextBox.GetObjects();
        }
    }
}
