#pragma warning disable 1591

namespace IMPP.Resource.Properties {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    internal partial class Resources {

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_main_expand_close {
            get {
                object obj = ResourceManager.GetObject("tool_main_expand_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_main_expand_open {
            get {
                object obj = ResourceManager.GetObject("tool_main_expand_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_main_messager {
            get {
                object obj = ResourceManager.GetObject("tool_main_messager", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_main_search {
            get {
                object obj = ResourceManager.GetObject("tool_main_search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_main_search_close {
            get {
                object obj = ResourceManager.GetObject("tool_main_search_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_main_search_search {
            get {
                object obj = ResourceManager.GetObject("tool_main_search_search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_main_settings {
            get {
                object obj = ResourceManager.GetObject("tool_main_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Main_ShowMsgBox {
            get {
                object obj = ResourceManager.GetObject("tool_Main_ShowMsgBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_main_start {
            get {
                object obj = ResourceManager.GetObject("tool_main_start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Message {
            get {
                object obj = ResourceManager.GetObject("tool_Message", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Message_Delete {
            get {
                object obj = ResourceManager.GetObject("tool_Message_Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Message_Hover {
            get {
                object obj = ResourceManager.GetObject("tool_Message_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Message_Refresh {
            get {
                object obj = ResourceManager.GetObject("tool_Message_Refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Message_Speaking {
            get {
                object obj = ResourceManager.GetObject("tool_Message_Speaking", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Mic {
            get {
                object obj = ResourceManager.GetObject("tool_Mic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Refresh_16 {
            get {
                object obj = ResourceManager.GetObject("tool_Refresh_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Search_16 {
            get {
                object obj = ResourceManager.GetObject("tool_Search_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Settings {
            get {
                object obj = ResourceManager.GetObject("tool_Settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Settings2 {
            get {
                object obj = ResourceManager.GetObject("tool_Settings2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Speaking__16 {
            get {
                object obj = ResourceManager.GetObject("tool_Speaking__16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tool_Vnc_Default {
            get {
                object obj = ResourceManager.GetObject("tool_Vnc_Default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ToolbarBtnDown {
            get {
                object obj = ResourceManager.GetObject("ToolbarBtnDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ToolbarBtnNormal {
            get {
                object obj = ResourceManager.GetObject("ToolbarBtnNormal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap toolBtnFileManage {
            get {
                object obj = ResourceManager.GetObject("toolBtnFileManage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap toolBtnFileManage_Image {
            get {
                object obj = ResourceManager.GetObject("toolBtnFileManage_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap toolBtnFileManageRed {
            get {
                object obj = ResourceManager.GetObject("toolBtnFileManageRed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap toolBtnFileManageRed_Image {
            get {
                object obj = ResourceManager.GetObject("toolBtnFileManageRed_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap toolDownOpenAudio {
            get {
                object obj = ResourceManager.GetObject("toolDownOpenAudio", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap toolDownOpenVideo {
            get {
                object obj = ResourceManager.GetObject("toolDownOpenVideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap toolstript_search_background {
            get {
                object obj = ResourceManager.GetObject("toolstript_search_background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap TransferAuthority {
            get {
                object obj = ResourceManager.GetObject("TransferAuthority", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_close_common_folder {
            get {
                object obj = ResourceManager.GetObject("tree_close_common_folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_close_folder {
            get {
                object obj = ResourceManager.GetObject("tree_close_folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_Folder_Close {
            get {
                object obj = ResourceManager.GetObject("tree_Folder_Close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_Folder_Open {
            get {
                object obj = ResourceManager.GetObject("tree_Folder_Open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_Man_Leave {
            get {
                object obj = ResourceManager.GetObject("tree_Man_Leave", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_Man_OffLine {
            get {
                object obj = ResourceManager.GetObject("tree_Man_OffLine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_Man_Online {
            get {
                object obj = ResourceManager.GetObject("tree_Man_Online", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_man_online_ico {
            get {
                object obj = ResourceManager.GetObject("tree_man_online_ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_open_common_folder {
            get {
                object obj = ResourceManager.GetObject("tree_open_common_folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_open_folder {
            get {
                object obj = ResourceManager.GetObject("tree_open_folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_Woman_Leave {
            get {
                object obj = ResourceManager.GetObject("tree_Woman_Leave", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_Woman_OffLine {
            get {
                object obj = ResourceManager.GetObject("tree_Woman_OffLine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_Woman_Online {
            get {
                object obj = ResourceManager.GetObject("tree_Woman_Online", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap tree_woman_online_ico {
            get {
                object obj = ResourceManager.GetObject("tree_woman_online_ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap UC_MessageReadBurned_center_istext {
            get {
                object obj = ResourceManager.GetObject("UC_MessageReadBurned_center_istext", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap up_Arrow {
            get {
                object obj = ResourceManager.GetObject("up_Arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap UpArrow {
            get {
                object obj = ResourceManager.GetObject("UpArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap user_text_head {
            get {
                object obj = ResourceManager.GetObject("user_text_head", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap userinformation_duty {
            get {
                object obj = ResourceManager.GetObject("userinformation_duty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap userinformation_email {
            get {
                object obj = ResourceManager.GetObject("userinformation_email", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap userinformation_mobile {
            get {
                object obj = ResourceManager.GetObject("userinformation_mobile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap userinformation_organization {
            get {
                object obj = ResourceManager.GetObject("userinformation_organization", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap userinformation_phone {
            get {
                object obj = ResourceManager.GetObject("userinformation_phone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap userinfoshow_backgroup {
            get {
                object obj = ResourceManager.GetObject("userinfoshow_backgroup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap userinfoshow_line {
            get {
                object obj = ResourceManager.GetObject("userinfoshow_line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap userinfoshow_man {
            get {
                object obj = ResourceManager.GetObject("userinfoshow_man", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap userinfoshow_woman {
            get {
                object obj = ResourceManager.GetObject("userinfoshow_woman", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap v_154 {
            get {
                object obj = ResourceManager.GetObject("v_154", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_after_down {
            get {
                object obj = ResourceManager.GetObject("videochat_after_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_after_hover {
            get {
                object obj = ResourceManager.GetObject("videochat_after_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_after_normal {
            get {
                object obj = ResourceManager.GetObject("videochat_after_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_back {
            get {
                object obj = ResourceManager.GetObject("videochat_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_before_down {
            get {
                object obj = ResourceManager.GetObject("videochat_before_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_before_hover {
            get {
                object obj = ResourceManager.GetObject("videochat_before_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_before_normal {
            get {
                object obj = ResourceManager.GetObject("videochat_before_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_button_down {
            get {
                object obj = ResourceManager.GetObject("videochat_button_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_button_hover {
            get {
                object obj = ResourceManager.GetObject("videochat_button_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_button_normal {
            get {
                object obj = ResourceManager.GetObject("videochat_button_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_close_down {
            get {
                object obj = ResourceManager.GetObject("videochat_close_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_close_hover {
            get {
                object obj = ResourceManager.GetObject("videochat_close_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_close_normal {
            get {
                object obj = ResourceManager.GetObject("videochat_close_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_max_down {
            get {
                object obj = ResourceManager.GetObject("videochat_max_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_max_hover {
            get {
                object obj = ResourceManager.GetObject("videochat_max_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_max_normal {
            get {
                object obj = ResourceManager.GetObject("videochat_max_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_mic {
            get {
                object obj = ResourceManager.GetObject("videochat_mic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_mic_disable {
            get {
                object obj = ResourceManager.GetObject("videochat_mic_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_min_down {
            get {
                object obj = ResourceManager.GetObject("videochat_min_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_min_hover {
            get {
                object obj = ResourceManager.GetObject("videochat_min_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_min_normal {
            get {
                object obj = ResourceManager.GetObject("videochat_min_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_sound {
            get {
                object obj = ResourceManager.GetObject("videochat_sound", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap videochat_sound_disable {
            get {
                object obj = ResourceManager.GetObject("videochat_sound_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap vncicon {
            get {
                object obj = ResourceManager.GetObject("vncicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_blizzard {
            get {
                object obj = ResourceManager.GetObject("weather_blizzard", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_blizzard_small {
            get {
                object obj = ResourceManager.GetObject("weather_blizzard_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_brume {
            get {
                object obj = ResourceManager.GetObject("weather_brume", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_brume_small {
            get {
                object obj = ResourceManager.GetObject("weather_brume_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_btn_down {
            get {
                object obj = ResourceManager.GetObject("weather_btn_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_btn_hover {
            get {
                object obj = ResourceManager.GetObject("weather_btn_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_btn_normal {
            get {
                object obj = ResourceManager.GetObject("weather_btn_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_bwealowingsand {
            get {
                object obj = ResourceManager.GetObject("weather_bwealowingsand", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_bwealowingsand_small {
            get {
                object obj = ResourceManager.GetObject("weather_bwealowingsand_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_clear_daytime {
            get {
                object obj = ResourceManager.GetObject("weather_clear_daytime", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_clear_daytime_small {
            get {
                object obj = ResourceManager.GetObject("weather_clear_daytime_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_clear_night {
            get {
                object obj = ResourceManager.GetObject("weather_clear_night", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_clear_night_small {
            get {
                object obj = ResourceManager.GetObject("weather_clear_night_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_cloudy_daytime {
            get {
                object obj = ResourceManager.GetObject("weather_cloudy_daytime", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_cloudy_daytime_small {
            get {
                object obj = ResourceManager.GetObject("weather_cloudy_daytime_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_cloudy_night {
            get {
                object obj = ResourceManager.GetObject("weather_cloudy_night", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_cloudy_night_small {
            get {
                object obj = ResourceManager.GetObject("weather_cloudy_night_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_cloudyday {
            get {
                object obj = ResourceManager.GetObject("weather_cloudyday", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_cloudyday_small {
            get {
                object obj = ResourceManager.GetObject("weather_cloudyday_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_day {
            get {
                object obj = ResourceManager.GetObject("weather_day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_delete {
            get {
                object obj = ResourceManager.GetObject("weather_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_delete_on {
            get {
                object obj = ResourceManager.GetObject("weather_delete_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_drop_down {
            get {
                object obj = ResourceManager.GetObject("weather_drop_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_drop_down1 {
            get {
                object obj = ResourceManager.GetObject("weather_drop_down1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_flyash {
            get {
                object obj = ResourceManager.GetObject("weather_flyash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_flyash_small {
            get {
                object obj = ResourceManager.GetObject("weather_flyash_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_fog {
            get {
                object obj = ResourceManager.GetObject("weather_fog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_fog_small {
            get {
                object obj = ResourceManager.GetObject("weather_fog_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_Frm_Pic {
            get {
                object obj = ResourceManager.GetObject("weather_Frm_Pic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_frost {
            get {
                object obj = ResourceManager.GetObject("weather_frost", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_frost_small {
            get {
                object obj = ResourceManager.GetObject("weather_frost_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_greatsnow {
            get {
                object obj = ResourceManager.GetObject("weather_greatsnow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_greatsnow_small {
            get {
                object obj = ResourceManager.GetObject("weather_greatsnow_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_hail {
            get {
                object obj = ResourceManager.GetObject("weather_hail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_hail_small {
            get {
                object obj = ResourceManager.GetObject("weather_hail_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_halewater {
            get {
                object obj = ResourceManager.GetObject("weather_halewater", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_halewater_small {
            get {
                object obj = ResourceManager.GetObject("weather_halewater_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_hardrain {
            get {
                object obj = ResourceManager.GetObject("weather_hardrain", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_hardrain_small {
            get {
                object obj = ResourceManager.GetObject("weather_hardrain_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_haze {
            get {
                object obj = ResourceManager.GetObject("weather_haze", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_haze_small {
            get {
                object obj = ResourceManager.GetObject("weather_haze_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_icerain {
            get {
                object obj = ResourceManager.GetObject("weather_icerain", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_icerain_small {
            get {
                object obj = ResourceManager.GetObject("weather_icerain_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_inputbox {
            get {
                object obj = ResourceManager.GetObject("weather_inputbox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_light_rain {
            get {
                object obj = ResourceManager.GetObject("weather_light_rain", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_light_rain_small {
            get {
                object obj = ResourceManager.GetObject("weather_light_rain_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_light_snow {
            get {
                object obj = ResourceManager.GetObject("weather_light_snow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_light_snow_small {
            get {
                object obj = ResourceManager.GetObject("weather_light_snow_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_mist {
            get {
                object obj = ResourceManager.GetObject("weather_mist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_mist_small {
            get {
                object obj = ResourceManager.GetObject("weather_mist_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_moderaterain {
            get {
                object obj = ResourceManager.GetObject("weather_moderaterain", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_moderaterain_small {
            get {
                object obj = ResourceManager.GetObject("weather_moderaterain_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_optionbox {
            get {
                object obj = ResourceManager.GetObject("weather_optionbox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_optionbox1 {
            get {
                object obj = ResourceManager.GetObject("weather_optionbox1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_panel {
            get {
                object obj = ResourceManager.GetObject("weather_panel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_pin_alt {
            get {
                object obj = ResourceManager.GetObject("weather_pin_alt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_sandstorm {
            get {
                object obj = ResourceManager.GetObject("weather_sandstorm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_sandstorm_small {
            get {
                object obj = ResourceManager.GetObject("weather_sandstorm_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_select {
            get {
                object obj = ResourceManager.GetObject("weather_select", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_select_on {
            get {
                object obj = ResourceManager.GetObject("weather_select_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_setup {
            get {
                object obj = ResourceManager.GetObject("weather_setup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_shower {
            get {
                object obj = ResourceManager.GetObject("weather_shower", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_shower_small {
            get {
                object obj = ResourceManager.GetObject("weather_shower_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_sleet {
            get {
                object obj = ResourceManager.GetObject("weather_sleet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_sleet_small {
            get {
                object obj = ResourceManager.GetObject("weather_sleet_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_snowcloud {
            get {
                object obj = ResourceManager.GetObject("weather_snowcloud", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_snowcloud_small {
            get {
                object obj = ResourceManager.GetObject("weather_snowcloud_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_thunder {
            get {
                object obj = ResourceManager.GetObject("weather_thunder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_thunder_small {
            get {
                object obj = ResourceManager.GetObject("weather_thunder_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_thundershower {
            get {
                object obj = ResourceManager.GetObject("weather_thundershower", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_thundershower_small {
            get {
                object obj = ResourceManager.GetObject("weather_thundershower_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_typhoon {
            get {
                object obj = ResourceManager.GetObject("weather_typhoon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_typhoon_small {
            get {
                object obj = ResourceManager.GetObject("weather_typhoon_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_windspeed10 {
            get {
                object obj = ResourceManager.GetObject("weather_windspeed10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_windspeed11 {
            get {
                object obj = ResourceManager.GetObject("weather_windspeed11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_windspeed12 {
            get {
                object obj = ResourceManager.GetObject("weather_windspeed12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_windspeed4 {
            get {
                object obj = ResourceManager.GetObject("weather_windspeed4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_windspeed5 {
            get {
                object obj = ResourceManager.GetObject("weather_windspeed5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap weather_windspeed6 {
            get {
                object obj = ResourceManager.GetObject("weather_windspeed6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

#pragma warning restore 1591
