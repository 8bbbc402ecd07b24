using System;
using System.Windows.Forms;

namespace IMPP.UI
{
    /// <summary>Two panels side by side of which the left one is shown; the right one holds RightControl.</summary>
    public class LeftRightGroupPanels : SplitContainer
    {
        public enum ActivePanel
        {
            Left
        }

        private ActivePanel currentVisiblePanel = ActivePanel.Left;
        private Control rightControl;

        public LeftRightGroupPanels()
        {
            Panel2Collapsed = true;
        }

        public ActivePanel CurrentVisiblePanel
        {
            get { return currentVisiblePanel; }
            set
            {
                currentVisiblePanel = value;
                Panel1Collapsed = false;
                Panel2Collapsed = true;
            }
        }

        public Control RightControl
        {
            get { return rightControl; }
            set
            {
                if (rightControl != null) Panel2.Controls.Remove(rightControl);
                rightControl = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    Panel2.Controls.Add(value);
                }
            }
        }
    }
}
