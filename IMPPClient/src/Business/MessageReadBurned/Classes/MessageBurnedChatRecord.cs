/*
 * Parses a rich-text chat body into a list of RTFItem layout units for drawing read-burn messages.
 * TranslateMessage first splits off a #font# attribute section to build Font, FontColor and
 * Vertical. It then walks the remaining text, turning each #img# or #ftp# tag into a Face or Image
 * item and every other character into a String or NewLine item measured with the Graphics given to
 * the constructor. Pictures come from the emoticon folder or from the user's image folder, checked
 * with IsInFolder and loaded with GetImage; those that cannot be loaded become the no_img
 * resource.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RalreRio;
using IMPP.Client.utils;
using Utilities.Lib.Base.NLog;
using IMPP.Helper.Config;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.MessageReadBurned.Classes
{
    public class MessageBurnedChatRecord
    {
        /// <summary>
        /// Used only to measure characters; the caller owns it, and it must stay usable while
        /// TranslateMessage runs.
        /// </summary>
        private Graphics g;
        public string Content
        {
            get;
            set;
        }

        /// <summary>
        /// 解析出字符串的字体
        /// </summary>
        public Font Font
        {
            get;
            set;
        }

        /// <summary>
        /// 解析出字符串的字体颜色
        /// </summary>
        public Color FontColor
        {
            get;
            set;
        }

        /// <summary>
        /// 解析出字符串的每个文字的索引
        /// </summary>
        public List<RTFItem> ListItem
        {
            get;
            set;
        }

        /// <summary>
        /// 解析出字符串的图片路径
        /// </summary>
        public string ImgPath
        {
            get;
            set;
        }

        /// <summary>
        /// 字体是否竖着
        /// </summary>
        public bool Vertical
        {
            get;
            set;
        }

        /// <summary>
        /// 获取图片表情
        /// </summary>
        /// <param name="fileName">表情文件名称</param>
        /// <returns></returns>
        public static Image GetFaceImage(string fileName)
        {
            return Image.FromFile(ConfigPath.Common.DefaultEmoticonsPath + fileName);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageBurnedChatRecord(Graphics graphicObj)
        {
            g = graphicObj;
        }

        /// <summary>
        /// 解析富文本聊天消息包
        /// </summary>
        /// <param name="str">消息包</param>
        public void TranslateMessage(string str)
        {
            // Each call rebuilds ListItem and clears ImgPath, so nothing from an earlier message
            // carries over; FontColor and Vertical are reassigned only when a font section is
            // present.
            ListItem = new List<RTFItem>();
            ImgPath = string.Empty;
            //切割消息，以确定字体格式
            Regex regEx = new Regex(@"#font#([^#]*)#/font#");
            // Split keeps the capture group: "hi#font#n=Arial;b=True#/font#" gives "hi",
            // "n=Arial;b=True" and "", so any text after the font section is ignored.
            string[] strArray = regEx.Split(str);
            Content = strArray[0];

            //字符内容为空时，默认一个空的
            if (Content == string.Empty)
            {
                // A single space makes sure the loop below produces at least one measured item.
                Content = " ";
            }

            //默认字体
            Font = new Font("微软雅黑", 9F);

            if (strArray.Length > 1)
            {
                string fontStr = strArray[1];
                string pFontName = "微软雅黑";
                float pSize = 9F;
                Color pColor = Color.Black;
                int pStyle = 0;
                Vertical = false;

                // Attributes are semicolon-separated key=value pairs; a pair without exactly one
                // '=' and any unknown key are skipped, and a later pair overrides an earlier one.
                string[] attributeAry = fontStr.Split(';');
                foreach (string attr in attributeAry)
                {
                    string[] set = attr.Split('=');
                    if (set.Length == 2)
                    {
                        // Only the exact value True sets a flag. The bits match FontStyle values
                        // (b=1 Bold, i=2 Italic, u=4 Underline, st=8 Strikeout), so b=True;u=True
                        // gives 5, Bold|Underline.
                        switch (set[0])
                        {
                            case "n":
                                pFontName = set[1];
                                break;
                            case "b":
                                if (set[1] == "True")
                                {
                                    pStyle |= 1;
                                }
                                break;
                            case "i":
                                if (set[1] == "True")
                                {
                                    pStyle |= 2;
                                }
                                break;
                            case "u":
                                if (set[1] == "True")
                                {
                                    pStyle |= 4;
                                }
                                break;
                            case "s":
                                // float.Parse uses the current culture and throws on a malformed
                                // size, which is not caught here.
                                pSize = float.Parse(set[1]);
                                break;
                            case "st":
                                if (set[1] == "True")
                                {
                                    pStyle |= 8;
                                }
                                break;
                            case "v":
                                if (set[1] == "True")
                                {
                                    Vertical = true;
                                }
                                break;
                            case "c":
                                pColor = FrmUtils.getColor(set[1]);//变色
                                break;
                        }
                    }
                }

                // The font is built only after all pairs are read, so the style bits combine.
                Font = new Font(pFontName, pSize, (FontStyle)pStyle);
                FontColor = pColor;
            }

            //取得#font#后边的语句，进行图片或字体表情解析
            string str2 = Content;
            // #ftp# and #/ftp# are as long as #img# and #/img#, so after this replace the
            // tag-length arithmetic below holds for both.
            str2 = str2.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");
            Regex regEx2 = new Regex(@"#img#([^#]*)#/img#");
            while (true)
            {
                if (str2.Length == 0)
                {
                    break;
                }
                else if (str2.StartsWith("#img#") && Regex.IsMatch(str2, @"^#img#[^#]*#/img#"))
                {
                    // The anchored match guarantees str2 starts with a complete tag, so the split
                    // yields an empty first element and the tag content at index 1.
                    var imgStrArray = regEx2.Split(str2);

                    RTFItem item = new RTFItem();
                    //在图片前面检测到图片
                    if (imgStrArray[1].StartsWith("Face_") && imgStrArray[1].EndsWith("gif") && imgStrArray[1].IndexOfAny(new[] { '/', '\\', ':' }) < 0)
                    {
                        //判断是否表情类型的图片
                        try
                        {
                            // Only names of the form Face_*gif with no slash, backslash or colon
                            // get here, so the file is looked up inside the emoticon folder; its
                            // pixel size becomes the item's Rect.
                            var image = GetFaceImage(imgStrArray[1]);
                            item.Type = RTFItemType.Face;
                            item.Rect = new RectangleF(0, 0, image.Width, image.Height);
                            item.Face = image;
                            ListItem.Add(item);
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                            // A missing or unreadable emoticon still yields an item, the no_img
                            // placeholder, so the tag is not silently dropped.
                            item.Type = RTFItemType.Image;
                            item.image = ResManager<Image>.Resource("no_img");
                            ListItem.Add(item);
                        }
                    }
                    else
                    {
                        try
                        {
                            //构造图片文件名
                            string jid = IMPPManager.Instance.Connection.Jid.ToString();
                            string myImgPath = ConfigPath.User.ImagesPath;
                            string imgPath = string.Empty;

                            // A path already inside the user's image folder that exists is used as
                            // it is. Anything else is cut down to its last file name and looked up
                            // in that folder, so "dir/sub/abc.png" becomes the image folder plus
                            // "abc.png".
                            if (IsInFolder(imgStrArray[1], myImgPath) && new FileInfo(imgStrArray[1]).Exists)
                            {
                                //图片文件直接存在
                                imgPath = imgStrArray[1];
                            }
                            else
                            {
                                string[] ss = imgStrArray[1].Split('/');
                                string fileName = Path.GetFileName(ss[ss.Length - 1]);
                                imgPath = myImgPath + fileName;
                            }

                            //判断图片文件是否存,存在就显示这张图片！
                            if (new FileInfo(imgPath).Exists)
                            {
                                //处理路径
                                ImgPath = imgPath;

                                //转换成图片
                                GifBox gb = GetImage(imgPath);

                                //图片类型
                                item.Type = RTFItemType.Image;
                                // Image items carry only the picture and get no Rect, unlike faces
                                // and characters; ImgPath ends up holding the last existing image
                                // in the message.
                                item.image = gb.Image;
                                ListItem.Add(item);
                            }
                            else
                            {
                                item.Type = RTFItemType.Image;
                                item.image = ResManager<Image>.Resource("no_img");
                                ListItem.Add(item);
                            }
                        }
                        catch (NullReferenceException e)
                        {
                            // A null from GetImage makes gb.Image throw, which lands here and
                            // gives the placeholder.
                            Loger.Error(e);
                            item.Type = RTFItemType.Image;
                            item.image = ResManager<Image>.Resource("no_img");
                            ListItem.Add(item);
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                            item.Type = RTFItemType.Image;
                            item.image = ResManager<Image>.Resource("no_img");
                            ListItem.Add(item);
                        }
                    }

                    // Removes the whole tag, 5 characters for #img# and 6 for #/img# plus the
                    // name, so "#img#a.png#/img#hi" leaves "hi".
                    str2 = str2.Substring(11 + imgStrArray[1].Length);
                }
                else //解析#font#内内部的文字
                {
                    //取出一个字
                    string word = str2[0].ToString();
                    RTFItem item = new RTFItem();
                    // Every other character becomes one item, including a newline, which is typed
                    // NewLine but still measured.
                    item.Str = word;
                    item.StrColor = FontColor;

                    if (word == "\n")
                        item.Type = RTFItemType.NewLine;
                    else
                        item.Type = RTFItemType.String;

                    string character = word;
                    var ranges = new CharacterRange[]
                                     {
                                         new CharacterRange(0, character.Length)
                                     };

                    // Each character is measured alone inside a 100 by 100 box with its own
                    // StringFormat, giving its bounds in the current Font.
                    RectangleF layoutRect = new RectangleF(0.0f, 0.0f, 100.0f, 100.0f);
                    var strFormat = new StringFormat();
                    strFormat.SetMeasurableCharacterRanges(ranges);
                    var characterRanges = g.MeasureCharacterRanges(character, Font, layoutRect, strFormat);
                    RectangleF rect = characterRanges[0].GetBounds(g);
                    // A character measured with zero width gets a width of 3, and zero height
                    // falls back to the font's line height, so every character item has a
                    // non-empty Rect.
                    if (rect.Width == 0)
                        rect.Width = 3;
                    if (rect.Height == 0)
                    {
                        rect.Height = Font.Height;
                    }
                    item.Rect = rect;
                    ListItem.Add(item);
                    //去掉刚刚扫描到的那个字
                    str2 = str2.Substring(1);
                }
            }
        }

        /// <summary>
        /// 判断路径是否位于指定目录内
        /// </summary>
        private static bool IsInFolder(string path, string folder)
        {
            try
            {
                // The folder is normalized to a full path ending in exactly one separator, so
                // C:\img does not match C:\img2\a.png; an empty folder means the current
                // directory.
                string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                // The comparison ignores case, and any error while resolving either path, such as
                // invalid characters, makes the result false.
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="path"></param>
        /// <param name="uploader"></param>
        /// <returns></returns>
        private GifBox GetImage(string path, ChatManager.ImagesUpload.ImageUploader uploader = null)
        {
            try
            {
                // The file is read fully into memory and closed before decoding, so the image does
                // not keep the file on disk open; the MemoryStream stays open because GDI+ needs
                // the source stream for as long as the image lives.
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                int size = (int)fs.Length;
                byte[] imageData = new byte[size];
                fs.Read(imageData, 0, size);
                fs.Close();

                GifBox gifImg = new GifBox();
                if (uploader != null)
                {
                    gifImg.Uploader = uploader;
                }

                gifImg.BackColor = Control.DefaultBackColor;
                gifImg.Image = Image.FromStream(new MemoryStream(imageData));
                gifImg.Size = ChatRichTextBox.ComputeGifBoxSize(gifImg.Image.Size);
                gifImg.FileName = path;
                return gifImg;
            }
            catch (NullReferenceException e)
            {
                // Any failure is logged and turned into a null result instead of an exception.
                Loger.Error(e);
                return null;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return null;
            }
        }
    }
}
