using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;

namespace IMPP.Client.Forms
{
    /// <summary>
    /// 皮肤管理：从一组颜色中选择窗体的皮肤底色，选中后立即用于所有打开的窗体和之后打开的窗体
    /// </summary>
    public class frmSkinManager : CCSkinMain
    {
        private static readonly Color[] SkinColors = new Color[]
        {
            Color.FromArgb(254, 254, 255), Color.FromArgb(80, 163, 236), Color.FromArgb(105, 200, 254),
            Color.FromArgb(94, 196, 143), Color.FromArgb(244, 160, 82), Color.FromArgb(232, 98, 108),
            Color.FromArgb(163, 125, 214), Color.FromArgb(128, 128, 128)
        };

        private const int CELL = 36;
        private readonly OpenFormLocation _frmLocation;

        public frmSkinManager(OpenFormLocation frmLocation, string title, object BusinessID)
        {
            _frmLocation = frmLocation;
            this.Name = "frmSkinManager";
            this.Text = string.IsNullOrEmpty(title) ? "皮肤设置" : title;
            this.CanResize = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(SkinColors.Length / 2 * (CELL + 8) + 16, 2 * (CELL + 8) + 40);
            for (int i = 0; i < SkinColors.Length; i++)
            {
                Panel cell = new Panel();
                cell.BackColor = SkinColors[i];
                cell.BorderStyle = BorderStyle.FixedSingle;
                cell.Cursor = Cursors.Hand;
                cell.Size = new Size(CELL, CELL);
                cell.Location = new Point(12 + (i % (SkinColors.Length / 2)) * (CELL + 8), 36 + (i / (SkinColors.Length / 2)) * (CELL + 8));
                cell.Click += new EventHandler(Cell_Click);
                this.Controls.Add(cell);
            }
        }

        private void Cell_Click(object sender, EventArgs e)
        {
            Color color = ((Panel)sender).BackColor;
            SkinFormColorTable._back = color;
            foreach (Form form in Application.OpenForms)
            {
                if (form is CCSkinMain)
                {
                    form.BackColor = color;
                }
            }
        }
    }
}
