namespace IMPP.Resource.Properties {
    
    
    internal partial class Resources {

        internal static System.Drawing.Bitmap setting_Open {
            get {
                object obj = ResourceManager.GetObject("setting_Open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap setting_Open_Down {
            get {
                object obj = ResourceManager.GetObject("setting_Open_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap setting_Open_Hover {
            get {
                object obj = ResourceManager.GetObject("setting_Open_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap setting_Open_Unable {
            get {
                object obj = ResourceManager.GetObject("setting_Open_Unable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap setting_Select {
            get {
                object obj = ResourceManager.GetObject("setting_Select", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap setting_Select_Down {
            get {
                object obj = ResourceManager.GetObject("setting_Select_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap setting_Select_Hover {
            get {
                object obj = ResourceManager.GetObject("setting_Select_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_banned_down {
            get {
                object obj = ResourceManager.GetObject("share_desk_banned_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_banned_hover {
            get {
                object obj = ResourceManager.GetObject("share_desk_banned_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_banned_normal {
            get {
                object obj = ResourceManager.GetObject("share_desk_banned_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_closed_down {
            get {
                object obj = ResourceManager.GetObject("share_desk_closed_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_closed_hover {
            get {
                object obj = ResourceManager.GetObject("share_desk_closed_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_closed_normal {
            get {
                object obj = ResourceManager.GetObject("share_desk_closed_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_disable {
            get {
                object obj = ResourceManager.GetObject("share_desk_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_down {
            get {
                object obj = ResourceManager.GetObject("share_desk_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_hover {
            get {
                object obj = ResourceManager.GetObject("share_desk_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap share_desk_normal {
            get {
                object obj = ResourceManager.GetObject("share_desk_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap skinPanel1_DownBack {
            get {
                object obj = ResourceManager.GetObject("skinPanel1_DownBack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap skinPanel1_MouseBack {
            get {
                object obj = ResourceManager.GetObject("skinPanel1_MouseBack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap skinPanel1_NormlBack {
            get {
                object obj = ResourceManager.GetObject("skinPanel1_NormlBack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap skinToolStrip2_BaseItemDown {
            get {
                object obj = ResourceManager.GetObject("skinToolStrip2_BaseItemDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap skinToolStrip2_BaseItemMouse {
            get {
                object obj = ResourceManager.GetObject("skinToolStrip2_BaseItemMouse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap skToolMenu_BaseItemDown {
            get {
                object obj = ResourceManager.GetObject("skToolMenu_BaseItemDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap skToolMenu_BaseItemMouse {
            get {
                object obj = ResourceManager.GetObject("skToolMenu_BaseItemMouse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sm_approval_more_down {
            get {
                object obj = ResourceManager.GetObject("sm_approval_more_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sm_approval_more_hover {
            get {
                object obj = ResourceManager.GetObject("sm_approval_more_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sm_approval_more_normal {
            get {
                object obj = ResourceManager.GetObject("sm_approval_more_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sm_approval_pass {
            get {
                object obj = ResourceManager.GetObject("sm_approval_pass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap speech {
            get {
                object obj = ResourceManager.GetObject("speech", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap speech_auth {
            get {
                object obj = ResourceManager.GetObject("speech_auth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap speech_cancel {
            get {
                object obj = ResourceManager.GetObject("speech_cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap spin_normal_down {
            get {
                object obj = ResourceManager.GetObject("spin_normal_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap split {
            get {
                object obj = ResourceManager.GetObject("split", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap split_left {
            get {
                object obj = ResourceManager.GetObject("split_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap split_right {
            get {
                object obj = ResourceManager.GetObject("split_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap splite {
            get {
                object obj = ResourceManager.GetObject("splite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SplitLeft {
            get {
                object obj = ResourceManager.GetObject("SplitLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SplitRight {
            get {
                object obj = ResourceManager.GetObject("SplitRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Start_authentication {
            get {
                object obj = ResourceManager.GetObject("Start_authentication", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_away {
            get {
                object obj = ResourceManager.GetObject("status_away", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_dropdownitem_selected {
            get {
                object obj = ResourceManager.GetObject("status_dropdownitem_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_dropdownitem_selected1 {
            get {
                object obj = ResourceManager.GetObject("status_dropdownitem_selected1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_dropdownitem_selected2 {
            get {
                object obj = ResourceManager.GetObject("status_dropdownitem_selected2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_hover {
            get {
                object obj = ResourceManager.GetObject("status_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_noaction {
            get {
                object obj = ResourceManager.GetObject("status_noaction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_online {
            get {
                object obj = ResourceManager.GetObject("status_online", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_online_state_down {
            get {
                object obj = ResourceManager.GetObject("status_online_state_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_online_state_hover {
            get {
                object obj = ResourceManager.GetObject("status_online_state_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap suona {
            get {
                object obj = ResourceManager.GetObject("suona", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap supermessage_accessory {
            get {
                object obj = ResourceManager.GetObject("supermessage_accessory", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap supermessage_cry {
            get {
                object obj = ResourceManager.GetObject("supermessage_cry", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap supermessage_smile {
            get {
                object obj = ResourceManager.GetObject("supermessage_smile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap switchbtn_highlight {
            get {
                object obj = ResourceManager.GetObject("switchbtn_highlight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap switchbtn_pushed {
            get {
                object obj = ResourceManager.GetObject("switchbtn_pushed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sys_Logo {
            get {
                object obj = ResourceManager.GetObject("sys_Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sys_Logo_16 {
            get {
                object obj = ResourceManager.GetObject("sys_Logo_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sys_logo_50 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_50", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_all {
            get {
                object obj = ResourceManager.GetObject("sys_logo_all", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sys_Logo_BackImg {
            get {
                object obj = ResourceManager.GetObject("sys_Logo_BackImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_Discuss_16 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_Discuss_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_Group_16 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_Group_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_Group_48 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_Group_48", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_leave16 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_leave16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_Man_48 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_Man_48", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_Man_481 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_Man_481", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_normal16 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_normal16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_offline16 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_offline16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_Woman_16 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_Woman_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_logo_Woman_48 {
            get {
                object obj = ResourceManager.GetObject("sys_logo_Woman_48", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_msg_validation_16 {
            get {
                object obj = ResourceManager.GetObject("sys_msg_validation_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sys_msg_validation_56 {
            get {
                object obj = ResourceManager.GetObject("sys_msg_validation_56", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_mydevice_16 {
            get {
                object obj = ResourceManager.GetObject("sys_mydevice_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon sys_small {
            get {
                object obj = ResourceManager.GetObject("sys_small", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_close_down {
            get {
                object obj = ResourceManager.GetObject("systemsetting_close_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_close_hover {
            get {
                object obj = ResourceManager.GetObject("systemsetting_close_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_close_normal {
            get {
                object obj = ResourceManager.GetObject("systemsetting_close_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_close_unusable {
            get {
                object obj = ResourceManager.GetObject("systemsetting_close_unusable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_man {
            get {
                object obj = ResourceManager.GetObject("systemsetting_man", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_mic_adjust {
            get {
                object obj = ResourceManager.GetObject("systemsetting_mic_adjust", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_mic_adjust_nouse {
            get {
                object obj = ResourceManager.GetObject("systemsetting_mic_adjust_nouse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_mic_adjust_nouse1 {
            get {
                object obj = ResourceManager.GetObject("systemsetting_mic_adjust_nouse1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_mic_adjust_use {
            get {
                object obj = ResourceManager.GetObject("systemsetting_mic_adjust_use", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_open_down {
            get {
                object obj = ResourceManager.GetObject("systemsetting_open_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_open_hover {
            get {
                object obj = ResourceManager.GetObject("systemsetting_open_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_open_normal {
            get {
                object obj = ResourceManager.GetObject("systemsetting_open_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_open_unusable {
            get {
                object obj = ResourceManager.GetObject("systemsetting_open_unusable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_save_down {
            get {
                object obj = ResourceManager.GetObject("systemsetting_save_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_save_hover {
            get {
                object obj = ResourceManager.GetObject("systemsetting_save_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_save_normal {
            get {
                object obj = ResourceManager.GetObject("systemsetting_save_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_tab_down {
            get {
                object obj = ResourceManager.GetObject("systemsetting_tab_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_tab_hover {
            get {
                object obj = ResourceManager.GetObject("systemsetting_tab_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_tab_normal {
            get {
                object obj = ResourceManager.GetObject("systemsetting_tab_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_track_bar_nouse {
            get {
                object obj = ResourceManager.GetObject("systemsetting_track_bar_nouse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_track_bar_use {
            get {
                object obj = ResourceManager.GetObject("systemsetting_track_bar_use", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_track_button_nouse {
            get {
                object obj = ResourceManager.GetObject("systemsetting_track_button_nouse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_track_button_use {
            get {
                object obj = ResourceManager.GetObject("systemsetting_track_button_use", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_volume_down {
            get {
                object obj = ResourceManager.GetObject("systemsetting_volume_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_volume_hover {
            get {
                object obj = ResourceManager.GetObject("systemsetting_volume_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_volume_normal {
            get {
                object obj = ResourceManager.GetObject("systemsetting_volume_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap systemsetting_woman {
            get {
                object obj = ResourceManager.GetObject("systemsetting_woman", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_00_down {
            get {
                object obj = ResourceManager.GetObject("tab_00_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_00_hover {
            get {
                object obj = ResourceManager.GetObject("tab_00_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_00_normal {
            get {
                object obj = ResourceManager.GetObject("tab_00_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_01_down {
            get {
                object obj = ResourceManager.GetObject("tab_01_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_01_hover {
            get {
                object obj = ResourceManager.GetObject("tab_01_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_01_normal {
            get {
                object obj = ResourceManager.GetObject("tab_01_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_02_down {
            get {
                object obj = ResourceManager.GetObject("tab_02_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_02_hover {
            get {
                object obj = ResourceManager.GetObject("tab_02_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_02_normal {
            get {
                object obj = ResourceManager.GetObject("tab_02_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_03_down {
            get {
                object obj = ResourceManager.GetObject("tab_03_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_03_hover {
            get {
                object obj = ResourceManager.GetObject("tab_03_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_03_normal {
            get {
                object obj = ResourceManager.GetObject("tab_03_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_04_down {
            get {
                object obj = ResourceManager.GetObject("tab_04_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_04_hover {
            get {
                object obj = ResourceManager.GetObject("tab_04_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_04_normal {
            get {
                object obj = ResourceManager.GetObject("tab_04_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_arrow {
            get {
                object obj = ResourceManager.GetObject("tab_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_dots_down {
            get {
                object obj = ResourceManager.GetObject("tab_dots_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tab_dots_highlight {
            get {
                object obj = ResourceManager.GetObject("tab_dots_highlight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabbutton_check {
            get {
                object obj = ResourceManager.GetObject("tabbutton_check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabbutton_highlight {
            get {
                object obj = ResourceManager.GetObject("tabbutton_highlight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TabClose {
            get {
                object obj = ResourceManager.GetObject("TabClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabControl_Back_Chat_Default {
            get {
                object obj = ResourceManager.GetObject("tabControl_Back_Chat_Default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabControl_Back_Chat_Down {
            get {
                object obj = ResourceManager.GetObject("tabControl_Back_Chat_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabControl_Back_Chat_Hover {
            get {
                object obj = ResourceManager.GetObject("tabControl_Back_Chat_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabcontrol_back_default {
            get {
                object obj = ResourceManager.GetObject("tabcontrol_back_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabcontrol_back_default_back {
            get {
                object obj = ResourceManager.GetObject("tabcontrol_back_default_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabcontrol_back_default1 {
            get {
                object obj = ResourceManager.GetObject("tabcontrol_back_default1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabcontrol_back_down {
            get {
                object obj = ResourceManager.GetObject("tabcontrol_back_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabControl_Back_SearchWork_TaPage {
            get {
                object obj = ResourceManager.GetObject("tabControl_Back_SearchWork_TaPage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabControl_Back_Work_Default {
            get {
                object obj = ResourceManager.GetObject("tabControl_Back_Work_Default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabControl_Back_Work_Down {
            get {
                object obj = ResourceManager.GetObject("tabControl_Back_Work_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabControl_Back_Work_Hover {
            get {
                object obj = ResourceManager.GetObject("tabControl_Back_Work_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tabctrl_bkg {
            get {
                object obj = ResourceManager.GetObject("tabctrl_bkg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TabHover {
            get {
                object obj = ResourceManager.GetObject("TabHover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TabPressed {
            get {
                object obj = ResourceManager.GetObject("TabPressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap thumb_Bottom {
            get {
                object obj = ResourceManager.GetObject("thumb_Bottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap thumb_Middle {
            get {
                object obj = ResourceManager.GetObject("thumb_Middle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap thumb_SpanBottom {
            get {
                object obj = ResourceManager.GetObject("thumb_SpanBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap thumb_SpanTop {
            get {
                object obj = ResourceManager.GetObject("thumb_SpanTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap thumb_Top {
            get {
                object obj = ResourceManager.GetObject("thumb_Top", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap todolist {
            get {
                object obj = ResourceManager.GetObject("todolist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Button_Down {
            get {
                object obj = ResourceManager.GetObject("tool_Button_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Button_Hover {
            get {
                object obj = ResourceManager.GetObject("tool_Button_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Chat_Expression {
            get {
                object obj = ResourceManager.GetObject("tool_Chat_Expression", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Chat_ExpressionNew {
            get {
                object obj = ResourceManager.GetObject("tool_Chat_ExpressionNew", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Chat_MessageRecord {
            get {
                object obj = ResourceManager.GetObject("tool_Chat_MessageRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Chat_Photo {
            get {
                object obj = ResourceManager.GetObject("tool_Chat_Photo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Chat_PrintScreen {
            get {
                object obj = ResourceManager.GetObject("tool_Chat_PrintScreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Clear__16 {
            get {
                object obj = ResourceManager.GetObject("tool_Clear__16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Contact_Add_Default {
            get {
                object obj = ResourceManager.GetObject("tool_Contact_Add_Default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Delete_16 {
            get {
                object obj = ResourceManager.GetObject("tool_Delete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_DiscussionGroup_Default {
            get {
                object obj = ResourceManager.GetObject("tool_DiscussionGroup_Default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Export_16 {
            get {
                object obj = ResourceManager.GetObject("tool_Export_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_File_Default {
            get {
                object obj = ResourceManager.GetObject("tool_File_Default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Find_Default {
            get {
                object obj = ResourceManager.GetObject("tool_Find_Default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Find_Down {
            get {
                object obj = ResourceManager.GetObject("tool_Find_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Find_Hover {
            get {
                object obj = ResourceManager.GetObject("tool_Find_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_Main_BackImg {
            get {
                object obj = ResourceManager.GetObject("tool_Main_BackImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tool_main_contacts {
            get {
                object obj = ResourceManager.GetObject("tool_main_contacts", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
