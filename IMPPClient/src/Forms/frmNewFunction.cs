/*
 * Shows the "what's new" images for the current application version in a single fixed-size window,
 * one page at a time. On construction it reads two version numbers, one from the application root
 * and one from the features folder, loads the .jpg files whose names start with the application
 * version, and deletes every other file in that folder except version.dat on a background thread.
 * The first Show or ShowDialog copies the root version.dat into the features folder. DrawImage
 * then renders the page at _imageIndex and sets which navigation buttons are visible, and the Left
 * and Right handlers move that index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Forms
{
    /// <summary>
    /// Single-instance window that shows the "what's new" images for the current application
    /// version, one page at a time.
    /// </summary>
    public class frmNewFunction : CCSkinMain
    {
        /// <summary>
        /// A closed and disposed window is replaced on the next GetInstance call, and the images
        /// are loaded again from disk.
        /// </summary>
        private static frmNewFunction _instance = null;

        private List<Image> _imageList = new List<Image>();//新特性图片集合
        /// <summary>
        /// Both this and _newFeaturesPath hold the same path, so the folder that is scanned for
        /// images is also the one that receives the copied version.dat.
        /// </summary>
        private string _directory = ConfigPath.NewFeaturesPath;//新特性图片文件夹
        private string _newFeaturesPath = ConfigPath.NewFeaturesPath;//缓存文件夹
        /// <summary>
        /// Read from version.dat in the application root; image file names must start with this
        /// number to be loaded.
        /// </summary>
        private int _appVersion;
        /// <summary>
        /// Read from the copy of version.dat in the features folder; it is 0 until Show or
        /// ShowDialog has copied the file there once.
        /// </summary>
        private int _imageVersion;
        /// <summary>
        /// Starts at -1 so that the first Show or ShowDialog moves it to 0, the first image.
        /// </summary>
        private int _imageIndex = -1;

        /// <summary>
        /// Set on the first Show or ShowDialog and never cleared in this class, so later calls only
        /// raise the window.
        /// </summary>
        private bool _isShow;//是否在显示
        private bool _isFirst;//是否第一次显示

        private IContainer components;
        private SkinButton skbtn_Left;
        private SkinButton skbtn_Right;
        private SkinButton skbtn_Close;
        private PictureBox pic_Image;
        private Panel p_BackGround;

        public List<Image> ImageList
        {
            // Returns the live list, so changes made by a caller also change what DrawImage shows.
            get { return _imageList; }
        }

        public bool IsFirst
        {
            get { return _isFirst; }
        }

        /// <summary>
        /// Callers should check this before showing, because DrawImage indexes the list and throws
        /// when it is empty.
        /// </summary>
        public bool ShowMenu
        {
            get 
            {
                if (_imageList != null && _imageList.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        private frmNewFunction()
        {
            InitializeComponent();

            //初始化表单数据
            InitFormData();
        }

        public static frmNewFunction GetInstance()
        {
            // A window closed with Close after Show, or disposed at the end of ShowDialog, reports
            // IsDisposed, so a fresh window is built and the folder is scanned again.
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new frmNewFunction();
            }
            return _instance;
        }

        private void InitFormData()
        {
            //没有特性文件夹，则新建
            if (!Directory.Exists(_directory))
            {
                Directory.CreateDirectory(_directory);
            }

            //获取版本号
            _appVersion = GetVersion(ConfigPath.RootApplicationPath + "version.dat");
            _imageVersion = GetVersion(_newFeaturesPath + "version.dat");

            //判断版本号是否需要更新
            _isFirst = _imageVersion < _appVersion;

            //载入图片
            GetImageList();
        }

        /// <summary>
        /// 获取版本号
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private int GetVersion(string filePath)
        {
            // Stays 0 when the file is missing or its text is not an integer, because TryParse
            // writes 0 on failure.
            int versionNo = 0;
            if (File.Exists(filePath))
            {
                // int.TryParse accepts leading and trailing white space, so a file that ends in a
                // newline still parses.
                int.TryParse(File.ReadAllText(filePath, System.Text.Encoding.Default), out versionNo);
            }
            return versionNo;
        }

        /// <summary>
        /// 获取图片集合
        /// </summary>
        private void GetImageList()
        {
            DirectoryInfo dInfo = new DirectoryInfo(_directory);
            FileInfo[] files = dInfo.GetFiles();

            List<FileInfo> oldList = new List<FileInfo>();
            foreach (FileInfo file in files)
            {
                //只加载最新版本的图片
                if (file.Extension.Equals(".jpg") && file.Name.StartsWith(_appVersion.ToString()))
                {
                    _imageList.Add(ReadImageFile(file.FullName));
                }
                else if (!file.Name.Equals("version.dat"))
                {
                    //保存要删除的文件
                    oldList.Add(file);
                }
            }

            //删除旧的特性图片
            DeleteOldFile(oldList);
        }

        /// <summary>
        /// 删除旧的特性图片
        /// </summary>
        /// <param name="list"></param>
        private void DeleteOldFile(List<FileInfo> list)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }

            // Deletion runs on a background thread so the form does not wait for it, and the
            // thread does not keep the process alive on exit.
            Thread th = new Thread((() =>
            {
                // Each file in the list is passed to the delete helper once, from the last entry
                // to the first.
                for (int i = list.Count - 1; i > -1; i--)
                {
                    UtilsFile.DeleteFile(list[i].FullName, false);
                }
            }));
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// 显示
        /// </summary>
        public new void Show()
        {
            // A second call only raises the window; it does not move to the next image.
            if (_isShow)
            {
                BringToFront();
                return;
            }


            //如果是第一次显示，复制版本文件
            if (_isFirst)
            {
                string destFilePath = _newFeaturesPath + "version.dat";
                // Overwriting the copy makes the stored image version equal the application
                // version, so _isFirst is false on the next start.
                File.Copy(ConfigPath.RootApplicationPath + "version.dat", destFilePath, true);
            }

            _isShow = true;
            // The index moves from -1 to 0 here, and this must happen before DrawImage, which
            // reads the list at that index.
            _imageIndex++;
            DrawImage();
            base.Show();
        }


        public new void ShowDialog()
        {
            if (_isShow)
            {
                BringToFront();
                return;
            }


            //如果是第一次显示，复制版本文件
            if (_isFirst)
            {
                string destFilePath = _newFeaturesPath + "version.dat";
                File.Copy(ConfigPath.RootApplicationPath + "version.dat", destFilePath, true);
            }

            _isShow = true;
            _imageIndex++;
            DrawImage();
            ((Form)this).ShowDialog();
            // Disposing after the modal loop ends makes the next GetInstance build a new window,
            // because a window closed from ShowDialog is only hidden.
            Dispose();
        }

        /// <summary>
        /// 绘制图片
        /// </summary>
        private void DrawImage()
        {
            this.pic_Image.Image = _imageList[_imageIndex];

            // The left button is hidden on the first image, and the close button shows only on the
            // last one. With a single image, only the close button is visible.
            if (_imageIndex == 0)
            {
                this.skbtn_Left.Visible = false;
                this.skbtn_Right.Visible = _imageList.Count > 1;
                this.skbtn_Close.Visible = _imageList.Count == 1;
            }
            else if (_imageIndex == _imageList.Count - 1)
            {
                this.skbtn_Left.Visible = true;
                this.skbtn_Right.Visible = false;
                this.skbtn_Close.Visible = true;
            }
            else
            {
                this.skbtn_Left.Visible = true;
                this.skbtn_Right.Visible = true;
                this.skbtn_Close.Visible = false;
            }
        }

        /// <summary>
        /// 切换按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skbtn_Left_Click(object sender, EventArgs e)
        {
            // This handler can run only while Left is visible, that is when the index is above 0,
            // so the index cannot drop below 0.
            _imageIndex--;
            DrawImage();
        }

        /// <summary>
        /// 切换按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skbtn_Right_Click(object sender, EventArgs e)
        {
            // Right is hidden on the last image, so this increment keeps the index within the
            // list.
            _imageIndex++;
            DrawImage();
        }

        private void skbtn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmNewFunction_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposes the Bitmaps that ReadImageFile created, including the one still assigned to
            // pic_Image.
            foreach (Image img in _imageList) 
            {
                img.Dispose();
            }
        }

        /// <summary>
        /// The image is copied into a new Bitmap so that the result stays usable after the file
        /// stream is closed.
        /// </summary>
        public static Bitmap ReadImageFile(string path)
        {
            FileStream myStream = File.OpenRead(path);
            int length = (int)myStream.Length;
            byte[] photo = new byte[length];
            myStream.Read(photo, 0, length);
            Image img = Image.FromStream(new MemoryStream(photo));
            // The whole file is read into memory before this point, so closing the stream releases
            // the file while the image keeps its data.
            myStream.Close();
            return new Bitmap(img);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left and Close start hidden, and DrawImage sets their final visibility. The equal
        /// minimum and maximum sizes keep the window at 682 by 512.
        /// </summary>
        private void InitializeComponent()
        {
            this.skbtn_Left = new SkinButton();
            this.skbtn_Right = new SkinButton();
            this.skbtn_Close = new SkinButton();
            this.pic_Image = new PictureBox();
            this.p_BackGround = new Panel();
            ((ISupportInitialize)(this.pic_Image)).BeginInit();
            this.p_BackGround.SuspendLayout();
            this.SuspendLayout();
            // 
            // skbtn_Left
            // 
            this.skbtn_Left.BackColor = Color.Transparent;
            this.skbtn_Left.ButtonsState = ButtonsStyleState.Custom;
            this.skbtn_Left.ControlState = ControlState.Normal;
            this.skbtn_Left.DownBack = ResManager<Image>.Resource("new_function_left_hover");
            this.skbtn_Left.DrawNarrowImage = null;
            this.skbtn_Left.DrawNarrowText = null;
            this.skbtn_Left.DrawRightCircle = false;
            this.skbtn_Left.DrawRightCircleText = null;
            this.skbtn_Left.DrawType = DrawStyle.Img;
            this.skbtn_Left.EnableMouse = null;
            this.skbtn_Left.IsShowToolText = false;
            this.skbtn_Left.IsToolText = null;
            this.skbtn_Left.Location = new Point(27, 219);
            this.skbtn_Left.MouseBack = ResManager<Image>.Resource("new_function_left_hover");
            this.skbtn_Left.Name = "skbtn_Left";
            this.skbtn_Left.NormlBack = ResManager<Image>.Resource("new_function_left_normal");
            this.skbtn_Left.Size = new Size(22, 42);
            this.skbtn_Left.TabIndex = 0;
            this.skbtn_Left.UseCompatibleTextRendering = true;
            this.skbtn_Left.UseVisualStyleBackColor = false;
            this.skbtn_Left.Visible = false;
            this.skbtn_Left.Click += new EventHandler(this.skbtn_Left_Click);
            // 
            // skbtn_Right
            // 
            this.skbtn_Right.BackColor = Color.Transparent;
            this.skbtn_Right.ButtonsState = ButtonsStyleState.Custom;
            this.skbtn_Right.ControlState = ControlState.Normal;
            this.skbtn_Right.DownBack = ResManager<Image>.Resource("new_function_right_hover");
            this.skbtn_Right.DrawNarrowImage = null;
            this.skbtn_Right.DrawNarrowText = null;
            this.skbtn_Right.DrawRightCircle = false;
            this.skbtn_Right.DrawRightCircleText = null;
            this.skbtn_Right.DrawType = DrawStyle.Img;
            this.skbtn_Right.EnableMouse = null;
            this.skbtn_Right.IsShowToolText = false;
            this.skbtn_Right.IsToolText = null;
            this.skbtn_Right.Location = new Point(631, 219);
            this.skbtn_Right.MouseBack = ResManager<Image>.Resource("new_function_right_hover");
            this.skbtn_Right.Name = "skbtn_Right";
            this.skbtn_Right.NormlBack = ResManager<Image>.Resource("new_function_right_normal");
            this.skbtn_Right.Size = new Size(22, 42);
            this.skbtn_Right.TabIndex = 1;
            this.skbtn_Right.UseCompatibleTextRendering = true;
            this.skbtn_Right.UseVisualStyleBackColor = false;
            this.skbtn_Right.Click += new EventHandler(this.skbtn_Right_Click);
            // 
            // skbtn_Close
            // 
            this.skbtn_Close.BackColor = Color.Transparent;
            this.skbtn_Close.ButtonsState = ButtonsStyleState.Custom;
            this.skbtn_Close.ControlState = ControlState.Normal;
            this.skbtn_Close.DownBack = ResManager<Image>.Resource("new_function_close");
            this.skbtn_Close.DrawNarrowImage = null;
            this.skbtn_Close.DrawNarrowText = null;
            this.skbtn_Close.DrawRightCircle = false;
            this.skbtn_Close.DrawRightCircleText = null;
            this.skbtn_Close.DrawType = DrawStyle.Img;
            this.skbtn_Close.EnableMouse = null;
            this.skbtn_Close.IsShowToolText = false;
            this.skbtn_Close.IsToolText = null;
            this.skbtn_Close.Location = new Point(241, 422);
            this.skbtn_Close.MouseBack = ResManager<Image>.Resource("new_function_close");
            this.skbtn_Close.Name = "skbtn_Close";
            this.skbtn_Close.NormlBack = ResManager<Image>.Resource("new_function_close");
            this.skbtn_Close.Size = new Size(198, 35);
            this.skbtn_Close.TabIndex = 2;
            this.skbtn_Close.UseCompatibleTextRendering = true;
            this.skbtn_Close.UseVisualStyleBackColor = false;
            this.skbtn_Close.Visible = false;
            this.skbtn_Close.Click += new EventHandler(this.skbtn_Close_Click);
            // 
            // pic_Image
            // 
            this.pic_Image.Dock = DockStyle.Fill;
            this.pic_Image.Location = new Point(0, 0);
            this.pic_Image.Name = "pic_Image";
            this.pic_Image.Size = new Size(680, 481);
            this.pic_Image.TabIndex = 3;
            this.pic_Image.TabStop = false;
            // 
            // p_BackGround
            // 
            this.p_BackGround.BackColor = Color.FromArgb(251, 251, 251);
            this.p_BackGround.Controls.Add(this.skbtn_Close);
            this.p_BackGround.Controls.Add(this.skbtn_Right);
            this.p_BackGround.Controls.Add(this.skbtn_Left);
            this.p_BackGround.Controls.Add(this.pic_Image);
            this.p_BackGround.Dock = DockStyle.Fill;
            this.p_BackGround.Location = new Point(1, 30);
            this.p_BackGround.Name = "p_BackGround";
            this.p_BackGround.Size = new Size(680, 481);
            this.p_BackGround.TabIndex = 4;
            // 
            // frmNewFunction
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(682, 512);
            this.Controls.Add(this.p_BackGround);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(682, 512);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(682, 512);
            this.Name = "frmNewFunction";
            this.ShowBorder = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "新特性";
            this.FormClosing += new FormClosingEventHandler(this.frmNewFunction_FormClosing);
            ((ISupportInitialize)(this.pic_Image)).EndInit();
            this.p_BackGround.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
