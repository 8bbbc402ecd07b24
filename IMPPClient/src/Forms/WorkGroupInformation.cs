using System.Drawing;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;

namespace IMPP.Client
{
    /// <summary>
    /// Shows a work group found in a search: its name, its creator and its description. One window
    /// serves all groups (IMPPManager keeps it); setting UserJid shows another group.
    /// </summary>
    public class WorkGroupInformation : CCSkinMain
    {
        private readonly Label lblName;
        private readonly Label lblCreator;
        private readonly TextBox txtDescription;
        private MucRoomVO _group;

        public WorkGroupInformation()
        {
            Text = "工作组资料";
            ClientSize = new Size(320, 220);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            BackColor = IMPPManager.SessionColor;
            Controls.Add(new Label { Text = "名称：", AutoSize = true, Location = new Point(12, 44) });
            lblName = new Label { AutoSize = true, Location = new Point(72, 44) };
            Controls.Add(new Label { Text = "创建人：", AutoSize = true, Location = new Point(12, 70) });
            lblCreator = new Label { AutoSize = true, Location = new Point(72, 70) };
            Controls.Add(new Label { Text = "简介：", AutoSize = true, Location = new Point(12, 96) });
            txtDescription = new TextBox { Location = new Point(72, 94), Size = new Size(236, 110), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Controls.Add(lblName);
            Controls.Add(lblCreator);
            Controls.Add(txtDescription);
            FormClosed += (sender, e) =>
            {
                if (IMPPManager.Instance.WorkGroupInformation == this)
                {
                    IMPPManager.Instance.WorkGroupInformation = null;
                }
            };
        }

        /// <summary>The group shown.</summary>
        public MucRoomVO UserJid
        {
            get { return _group; }
            set
            {
                _group = value;
                lblName.Text = value == null ? string.Empty : value.name;
                lblCreator.Text = value == null ? string.Empty : value.muccreatorname;
                txtDescription.Text = value == null ? string.Empty : value.description;
            }
        }
    }
}
