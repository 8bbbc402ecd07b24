/*
 * Hosts the forms that plugins supply for the main to-do area, stacking them as child forms inside
 * one panel. Nothing answers load or unload requests until FrmHomePage_PluginManagerInitCompleted
 * has run, because that method subscribes to them. A load request runs on the UI thread, creates
 * one form per to-do item, stores its handle on the plugin and adds it through AddControl. An
 * unload request removes the child whose handle matches. AddControl, AdjustPanel and OnResize all
 * follow the same rule: the first child fills the panel and later ones dock to the top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.Client.Core.Plugins.Deployer;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class FrmHomePage : CCSkinMain
    {
        private System.ComponentModel.IContainer components = null;

        private IMPP.UI.SkinControl.SkinPanel skinPanel1;

        public FrmHomePage()
        {
            InitializeComponent();
        }

        public void FrmHomePage_PluginManagerInitCompleted(object sender, EventArgs e)
        {
            PluginManager.GetInstance().AskLoadPlugin += new PluginManagerEventHandler(FrmHomePage_AskLoadPlugin);
            PluginManager.GetInstance().AskUnloadPlugin += new PluginManagerEventHandler(FrmHomePage_AskUnloadPlugin);
            PluginLog.CommonLog("注册加载/卸载插件事件");
        }

        private void FrmHomePage_AskUnloadPlugin(object sender, PluginManagerEventArgs e)
        {
            foreach (var control in this.skinPanel1.Controls)
            {
                if (control is CCSkinMain)
                {
                    var frm = control as CCSkinMain;
                    // Matches on the handle saved during loading. Loading overwrites
                    // IMPlugin.Handle for each to-do item, so only the last item's form can be
                    // found, and the loop stops at the first match.
                    if (frm.Handle == e.IMPlugin.Handle)
                    {
                        this.skinPanel1.Controls.Remove(frm);
                        this.AdjustPanel();
                        break;
                    }
                }
            }
        }

        private void FrmHomePage_AskLoadPlugin(object sender, PluginManagerEventArgs e)
        {
            try
            {
                // Invoke runs the loading on the thread that owns this form and blocks the caller
                // until it finishes. The outer catch logs anything Invoke itself throws.
                this.Invoke(new Action(() =>
                {
                    try
                    {
                        foreach (MainTodoPanelItem todoItem in e.IMPlugin.MainTodoPanel)
                        {

                            // The per-item try keeps one failing to-do form from stopping the
                            // rest. Null references go to the general log, and other errors are
                            // logged against the plugin ID.
                            try
                            {
                                var todoFrm = todoItem.MainPluginObject.LoadTodoFrm(todoItem.MenuCommand);
                                e.IMPlugin.Handle = todoFrm.Handle;
                                AddControl(todoFrm);
                            }
                            catch (NullReferenceException ex)
                            {
                                Utilities.Lib.Base.NLog.Loger.Error(ex);
                            }
                            catch (Exception ex)
                            {
                                PluginLog.LoadTodoFormError(e.IMPlugin.PluginID, ex);
                            }
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        Utilities.Lib.Base.NLog.Loger.Error(ex);
                    }
                    catch (Exception ex)
                    {
                        PluginLog.LoadTodoFormError(e.IMPlugin.PluginID, ex);
                    }
                }));
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        public void AddControl(CCSkinMain frm)
        {

            frm = CommMethod.SetOpenFormProperty(frm);
            // TopLevel must be false before the form can be given the panel as its parent.
            frm.TopLevel = false;
            frm.Padding = new Padding(8, 8, 8, 1);
            frm.Height = 210;
            // WinForms docks controls in reverse collection order, so index 0 is docked last and
            // takes whatever space the top-docked forms leave.
            if (this.skinPanel1.Controls.Count == 0)
                frm.Dock = DockStyle.Fill;
            else
                frm.Dock = DockStyle.Top;

            frm.IsShowBorderPalace = false;
            frm.Show();
            frm.Parent = this.skinPanel1;
            this.skinPanel1.Controls.Add(frm);

            this.AdjustPanel();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Gives each child after the first an equal share of the panel height. For example,
            // with 472 pixels and 3 children, children 1 and 2 get 157 each and child 0 fills the
            // remaining 158.
            for (int i = 0; i < this.skinPanel1.Controls.Count; i++)
            {
                Control ctrl = this.skinPanel1.Controls[i];
                if (i == 0)
                {
                    ctrl.Dock = DockStyle.Fill;
                }
                else
                {
                    ctrl.Height = skinPanel1.Height / this.skinPanel1.Controls.Count;
                    ctrl.Dock = DockStyle.Top;
                }
            }
        }

        /// <summary>
        /// Resets docking after a child is added or removed, using fixed heights. With two children
        /// the second gets 300; with three, the second and third get 210 each. With zero or more
        /// than three children nothing changes.
        /// </summary>
        private void AdjustPanel()
        {
            if (this.skinPanel1.Controls.Count == 1)
            {
                this.skinPanel1.Controls[0].Dock = DockStyle.Fill;
                return;
            }

            else if (this.skinPanel1.Controls.Count == 2)
            {
                this.skinPanel1.Controls[1].Height = 300;

                this.skinPanel1.Controls[0].Dock = DockStyle.Fill;
                this.skinPanel1.Controls[1].Dock = DockStyle.Top;

                return;
            }
            else if (this.skinPanel1.Controls.Count == 3)
            {
                this.skinPanel1.Controls[1].Height = 210;
                this.skinPanel1.Controls[2].Height = 210;

                this.skinPanel1.Controls[0].Dock = DockStyle.Fill;
                this.skinPanel1.Controls[1].Dock = DockStyle.Top;
                this.skinPanel1.Controls[2].Dock = DockStyle.Top;
            }
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Radius = 20;
            this.skinPanel1.Size = new System.Drawing.Size(638, 472);
            this.skinPanel1.TabIndex = 0;
            // 
            // FrmHomePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 472);
            this.Controls.Add(this.skinPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmHomePage";
            this.Radius = 20;
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.Text = "FrmHomePage";
            this.ResumeLayout(false);
        }
    }
}
