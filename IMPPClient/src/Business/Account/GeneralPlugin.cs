using IMPP.UI;
using IMPP.Interface;
using IMPP.Common;
using IMPP.Client.Core.Plugins.Manager;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.Account
{
    public class GeneralPlugin : AbsPlugin
    {
        /// <summary>
        /// Holds one form per plugin instance; null means no window is open.
        /// </summary>
        private frmGeneral _frmGeneral = null;

        public override CCSkinMain DoMainToolBarAction(string pSelfCmd)
        {
            if (_frmGeneral == null)
            {
                // pSelfCmd matters only when the form is created; a different command on a later
                // call is ignored while the form exists.
                _frmGeneral = new frmGeneral(pSelfCmd);
            }
            return _frmGeneral;
        }

        public override void DoCloseAction()
        {
            if (_frmGeneral != null)
            {
                _frmGeneral.Close();
                _frmGeneral = null;

                // Pages opened with generated GUID IDs are unregistered here, but
                // "general.account" stays registered so OpenFormByType can start it again.
                if (!string.IsNullOrEmpty(PluginID) && PluginID != "general.account")
                {
                    Core.Plugins.Manager.PluginManager.GetInstance().RemoveGeneralPluginInfo(PluginID);
                }
            }
        }

        public override CCSkinMain DoFileAction(string pSelfCmd, string[] pFilePaths)
        {
            return null;
        }

        public override CCSkinMain DoFileAndMessageAction(string pSelfCmd, string pMessage, string[] pFilePaths)
        {
            return null;
        }

        public override CCSkinMain DoGroupAction(string pSelfCmd, UserInfo[] pUserInfoListSelected)
        {
            return null;
        }

        public override CCSkinMain DoMessageAction(string pSelfCmd, string pMessage)
        {
            return null;
        }

        public override CCSkinMain DoNotifyAction(string pSelfCmd, PluginMessage pPluginMessage)
        {
            return null;
        }

        public override CCSkinMain DoUserAction(string pSelfCmd, UserInfo pUserInfoSelected)
        {
            return null;
        }

        public override void fnDestroy()
        {
        }

        public override PluginReturnValue fnInit(UserInfo pLocalUserInfo)
        {
            return new PluginReturnValue(PluginReturnValue.ReturnValue.OK, "OK");
        }

        public override CCSkinMain LoadTodoFrm(string pSelfCmd)
        {
            return null;
        }

        public override void MessageArrived(string pMessage)
        {

        }
    }
}
