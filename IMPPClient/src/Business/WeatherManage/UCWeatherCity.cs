using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WeatherManage
{
    /// <summary>
    /// 天气设置中添加的一个城市：城市名、“设为当前位置”（或“当前位置”）和删除按钮
    /// </summary>
    public class UCWeatherCity : UserControl
    {
        public delegate void DefautButtonClickHandle(string city);

        public delegate void DefautButtonCloseClickHandle(bool concern);

        /// <summary>
        /// 设为当前位置后触发，参数为城市名
        /// </summary>
        public event DefautButtonClickHandle DefautButtonClicked;

        /// <summary>
        /// 删除后触发，参数为删除的城市是否是当前位置
        /// </summary>
        public event DefautButtonCloseClickHandle DefautButtonCloseClicked;

        private readonly FrmWeatherFit _frmWeatherFit;

        private readonly SkinLabel lblCity = new SkinLabel();

        private readonly SkinLabel lblPosition = new SkinLabel();

        private readonly SkinLabel lblClose = new SkinLabel();

        /// <summary>
        /// 是否是当前位置
        /// </summary>
        public bool current_location { get; private set; }

        /// <summary>
        /// 城市名
        /// </summary>
        public string setLblCity
        {
            get { return lblCity.Text; }
            set { lblCity.Text = value; }
        }

        public UCWeatherCity(FrmWeatherFit frm)
        {
            _frmWeatherFit = frm;
            Name = "UCWeatherCity";
            Size = new Size(214, 23);
            Margin = new Padding(0, 0, 0, 3);
            BackColor = Color.Transparent;

            Font font = new Font("微软雅黑", 9F);
            lblCity.AutoSize = true;
            lblCity.BackColor = Color.Transparent;
            lblCity.Font = font;
            lblCity.ForeColor = Color.White;
            lblCity.Location = new Point(3, 3);

            lblClose.BackColor = Color.Transparent;
            lblClose.Font = font;
            lblClose.ForeColor = Color.White;
            lblClose.Text = "×";
            lblClose.TextAlign = ContentAlignment.MiddleCenter;
            lblClose.Cursor = Cursors.Hand;
            lblClose.Dock = DockStyle.Right;
            lblClose.Width = 20;
            lblClose.Click += lblClose_Click;

            lblPosition.BackColor = Color.Transparent;
            lblPosition.Font = font;
            lblPosition.ForeColor = Color.White;
            lblPosition.TextAlign = ContentAlignment.MiddleRight;
            lblPosition.Dock = DockStyle.Right;
            lblPosition.Width = 100;
            lblPosition.Click += lblPosition_Click;

            Controls.Add(lblCity);
            Controls.Add(lblPosition);
            Controls.Add(lblClose);
            SetCurrentLocation();
        }

        /// <summary>
        /// 标记为当前位置
        /// </summary>
        public void SetPosition()
        {
            current_location = true;
            lblPosition.Text = "当前位置";
            lblPosition.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 取消当前位置标记
        /// </summary>
        public void SetCurrentLocation()
        {
            current_location = false;
            lblPosition.Text = "设为当前位置";
            lblPosition.Cursor = Cursors.Hand;
        }

        private void lblPosition_Click(object sender, EventArgs e)
        {
            if (current_location)
            {
                return;
            }
            // the default city gives up the marker to this one
            SetPosition();
            _frmWeatherFit.setPosition = "";
            if (DefautButtonClicked != null)
            {
                DefautButtonClicked(setLblCity);
            }
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            bool concern = current_location;
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
            if (DefautButtonCloseClicked != null)
            {
                DefautButtonCloseClicked(concern);
            }
            Dispose();
        }
    }
}
