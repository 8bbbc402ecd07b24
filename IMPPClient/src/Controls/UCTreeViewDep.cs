/*
 * Tree-view control shell with no behaviour of its own. Painting defers to the base Control, and
 * its component container is created empty and disposed along with the control.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IMPP.Client.Controls
{
    public class UCTreeViewDep : Control
    {
        private IContainer components;

        public UCTreeViewDep()
        {
            this.InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
