/*
 * Paints the floating ball: an optional white disc behind the logo, the logo image in its
 * inscribed square, and, while the button ring is expanded, each button's filled path and image.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IMPP.RaldeRia.Controls.ContextMenu;
using System.Drawing;
using IMPP.RaldeRia.ButtonManage;
using Microsoft.Win32;

using Utilities.Lib.Base.NLog;
using IMPP.RaldeRia.Utils;
using IMPP.UI;
using System.Drawing.Drawing2D;

namespace IMPP.RaldeRia
{
    /// <summary>
    /// 窗体的绘制
    /// </summary>
    public partial class frmMain
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (_isShowLogoBackColor)
                {
                    e.Graphics.FillEllipse(_brLogo, RcLogo);
                }
                // RcLogo bounds the circle, while _rcLogo is the smaller square inside it computed
                // in frmMain_Load.
                e.Graphics.DrawImage(_ralderiaBtnInfo.BtnImg, _rcLogo);

                // The three button lists are matched by index, so the ring is drawn only when all
                // counts agree.
                if (IsShowBtnRegion && _gpBtnList.Count == BtnList.Count && _gpBtnList.Count == _rcBtnList.Count)
                {
                    int i = 0;
                    foreach (GraphicsPath gp in _gpBtnList)
                    {
                        e.Graphics.FillPath(BtnList[i].BtnColor, gp);

                        e.Graphics.DrawImage(BtnList[i].BtnImg, _rcBtnList[i]);
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }

            base.OnPaint(e);
        }
    }
}
