using System;
using System.Windows.Forms;

namespace IMPP.UI
{
    /// <summary>Two panels side by side of which one is shown at a time; the right one holds RightControl.</summary>
    public class LeftRightGroupPanels : SplitContainer
    {
        public enum ActivePanel
        {
            Left,
            Right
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
                if (value == ActivePanel.Left)
                {
                    Panel1Collapsed = false;
                    Panel2Collapsed = true;
                }
                else
                {
                    Panel2Collapsed = false;
                    Panel1Collapsed = true;
                }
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
