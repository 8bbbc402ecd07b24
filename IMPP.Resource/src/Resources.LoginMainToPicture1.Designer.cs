namespace IMPP.Resource.Properties {
    internal partial class Resources {
        
        internal static global::System.Drawing.Bitmap login_main_panel {
            get {
                object obj = ResourceManager.GetObject("login_main_panel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap login_online {
            get {
                object obj = ResourceManager.GetObject("login_online", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap login_proccess {
            get {
                object obj = ResourceManager.GetObject("login_proccess", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap mail {
            get {
                object obj = ResourceManager.GetObject("mail", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon main_struction_folder_close_normal {
            get {
                object obj = ResourceManager.GetObject("main_struction_folder_close_normal", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon main_struction_folder_open_normal {
            get {
                object obj = ResourceManager.GetObject("main_struction_folder_open_normal", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MainMenuShine_01 {
            get {
                object obj = ResourceManager.GetObject("MainMenuShine_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap menu_check {
            get {
                object obj = ResourceManager.GetObject("menu_check", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Menu_Main_About {
            get {
                object obj = ResourceManager.GetObject("Menu_Main_About", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Menu_Main_Exit {
            get {
                object obj = ResourceManager.GetObject("Menu_Main_Exit", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Menu_Main_MyState {
            get {
                object obj = ResourceManager.GetObject("Menu_Main_MyState", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Menu_Main_Settings {
            get {
                object obj = ResourceManager.GetObject("Menu_Main_Settings", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Menu_Main_SwitchUser {
            get {
                object obj = ResourceManager.GetObject("Menu_Main_SwitchUser", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_Burn {
            get {
                object obj = ResourceManager.GetObject("message_Burn", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_isburned {
            get {
                object obj = ResourceManager.GetObject("message_isburned", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_clean {
            get {
                object obj = ResourceManager.GetObject("message_manage_clean", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_delete {
            get {
                object obj = ResourceManager.GetObject("message_manage_delete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_discuss {
            get {
                object obj = ResourceManager.GetObject("message_manage_discuss", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_file_receive {
            get {
                object obj = ResourceManager.GetObject("message_manage_file_receive", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_file_send {
            get {
                object obj = ResourceManager.GetObject("message_manage_file_send", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_finally_down {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_finally_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_finally_false {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_finally_false", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_finally_hover {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_finally_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_finally_normal {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_finally_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_first_down {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_first_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_first_false {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_first_false", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_first_hover {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_first_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_first_normal {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_first_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_next_down {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_next_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_next_false {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_next_false", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_next_hover {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_next_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_next_normal {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_next_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_previous_down {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_previous_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_previous_false {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_previous_false", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_previous_hover {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_previous_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_page_previous_normal {
            get {
                object obj = ResourceManager.GetObject("message_manage_page_previous_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_refresh {
            get {
                object obj = ResourceManager.GetObject("message_manage_refresh", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_search {
            get {
                object obj = ResourceManager.GetObject("message_manage_search", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_sys {
            get {
                object obj = ResourceManager.GetObject("message_manage_sys", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_talk {
            get {
                object obj = ResourceManager.GetObject("message_manage_talk", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_manage_work {
            get {
                object obj = ResourceManager.GetObject("message_manage_work", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_QuitBurn {
            get {
                object obj = ResourceManager.GetObject("message_QuitBurn", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon message_readburn {
            get {
                object obj = ResourceManager.GetObject("message_readburn", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_readburn_ {
            get {
                object obj = ResourceManager.GetObject("message_readburn_", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_readburn_close_left {
            get {
                object obj = ResourceManager.GetObject("message_readburn_close_left", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_readburn_close_right {
            get {
                object obj = ResourceManager.GetObject("message_readburn_close_right", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_readburn_found_button {
            get {
                object obj = ResourceManager.GetObject("message_readburn_found_button", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_readburn_found_button_down {
            get {
                object obj = ResourceManager.GetObject("message_readburn_found_button_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_readburn_found_button_Enter {
            get {
                object obj = ResourceManager.GetObject("message_readburn_found_button_Enter", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_readburn_from_entry {
            get {
                object obj = ResourceManager.GetObject("message_readburn_from_entry", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_readburn_pnl {
            get {
                object obj = ResourceManager.GetObject("message_readburn_pnl", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap message_ReadBurn_right_top {
            get {
                object obj = ResourceManager.GetObject("message_ReadBurn_right_top", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MessageRoam_Set {
            get {
                object obj = ResourceManager.GetObject("MessageRoam_Set", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MessageRoam_Set_Icon {
            get {
                object obj = ResourceManager.GetObject("MessageRoam_Set_Icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MessageRoam_Wait {
            get {
                object obj = ResourceManager.GetObject("MessageRoam_Wait", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap mobile {
            get {
                object obj = ResourceManager.GetObject("mobile", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap more {
            get {
                object obj = ResourceManager.GetObject("more", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap msgchat {
            get {
                object obj = ResourceManager.GetObject("msgchat", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon MsgCount {
            get {
                object obj = ResourceManager.GetObject("MsgCount", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgMgrFrame_FirstPage_texture {
            get {
                object obj = ResourceManager.GetObject("MsgMgrFrame_FirstPage_texture", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgMgrFrame_LastPage_texture {
            get {
                object obj = ResourceManager.GetObject("MsgMgrFrame_LastPage_texture", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgMgrFrame_NextPage_texture {
            get {
                object obj = ResourceManager.GetObject("MsgMgrFrame_NextPage_texture", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgMgrFrame_PrevPage_texture {
            get {
                object obj = ResourceManager.GetObject("MsgMgrFrame_PrevPage_texture", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgReadBurn_Recv_Img {
            get {
                object obj = ResourceManager.GetObject("MsgReadBurn_Recv_Img", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgReadBurn_Recv_RTF {
            get {
                object obj = ResourceManager.GetObject("MsgReadBurn_Recv_RTF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgReadBurn_Recv_Voice_BackGround {
            get {
                object obj = ResourceManager.GetObject("MsgReadBurn_Recv_Voice_BackGround", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgReadBurn_Recv_Voice_NotPlay {
            get {
                object obj = ResourceManager.GetObject("MsgReadBurn_Recv_Voice_NotPlay", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgReadBurn_Recv_Voice_Play {
            get {
                object obj = ResourceManager.GetObject("MsgReadBurn_Recv_Voice_Play", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgReadBurn_Sender_Img {
            get {
                object obj = ResourceManager.GetObject("MsgReadBurn_Sender_Img", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgReadBurn_Sender_RTF {
            get {
                object obj = ResourceManager.GetObject("MsgReadBurn_Sender_RTF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgReadBurn_Sender_Voice_BackGround {
            get {
                object obj = ResourceManager.GetObject("MsgReadBurn_Sender_Voice_BackGround", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MsgReadBurn_Sender_Voice_Play {
            get {
                object obj = ResourceManager.GetObject("MsgReadBurn_Sender_Voice_Play", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap msgsearch {
            get {
                object obj = ResourceManager.GetObject("msgsearch", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multi_add_down {
            get {
                object obj = ResourceManager.GetObject("multi_add_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multi_add_hover {
            get {
                object obj = ResourceManager.GetObject("multi_add_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multi_add_normal {
            get {
                object obj = ResourceManager.GetObject("multi_add_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multi_exit_down {
            get {
                object obj = ResourceManager.GetObject("multi_exit_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multi_exit_hover {
            get {
                object obj = ResourceManager.GetObject("multi_exit_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multi_exit_normal {
            get {
                object obj = ResourceManager.GetObject("multi_exit_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multiaudio_video_closed {
            get {
                object obj = ResourceManager.GetObject("multiaudio_video_closed", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multiAV_loading {
            get {
                object obj = ResourceManager.GetObject("multiAV_loading", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multiav_sound {
            get {
                object obj = ResourceManager.GetObject("multiav_sound", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multiav_video {
            get {
                object obj = ResourceManager.GetObject("multiav_video", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multiav_wait_for_join {
            get {
                object obj = ResourceManager.GetObject("multiav_wait_for_join", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_hangup {
            get {
                object obj = ResourceManager.GetObject("multivideo_hangup", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_login {
            get {
                object obj = ResourceManager.GetObject("multivideo_login", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mainchannel_maximize {
            get {
                object obj = ResourceManager.GetObject("multivideo_mainchannel_maximize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mainchannel_normalize {
            get {
                object obj = ResourceManager.GetObject("multivideo_mainchannel_normalize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_maximize {
            get {
                object obj = ResourceManager.GetObject("multivideo_maximize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_memblist_close {
            get {
                object obj = ResourceManager.GetObject("multivideo_memblist_close", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_memblist_open {
            get {
                object obj = ResourceManager.GetObject("multivideo_memblist_open", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mic_banned {
            get {
                object obj = ResourceManager.GetObject("multivideo_mic_banned", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mic_closed {
            get {
                object obj = ResourceManager.GetObject("multivideo_mic_closed", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mic_closed_down {
            get {
                object obj = ResourceManager.GetObject("multivideo_mic_closed_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mic_closed_hover {
            get {
                object obj = ResourceManager.GetObject("multivideo_mic_closed_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mic_closed_normal {
            get {
                object obj = ResourceManager.GetObject("multivideo_mic_closed_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mic_disable {
            get {
                object obj = ResourceManager.GetObject("multivideo_mic_disable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mic_opened_down {
            get {
                object obj = ResourceManager.GetObject("multivideo_mic_opened_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mic_opened_hover {
            get {
                object obj = ResourceManager.GetObject("multivideo_mic_opened_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_mic_opened_normal {
            get {
                object obj = ResourceManager.GetObject("multivideo_mic_opened_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_normalize {
            get {
                object obj = ResourceManager.GetObject("multivideo_normalize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_release {
            get {
                object obj = ResourceManager.GetObject("multivideo_release", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_banned {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_banned", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_camera {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_camera", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_closed {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_closed", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_closed_down {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_closed_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_closed_hover {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_closed_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_closed_normal {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_closed_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_disable {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_disable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_opened_down {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_opened_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_opened_hover {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_opened_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_video_opened_normal {
            get {
                object obj = ResourceManager.GetObject("multivideo_video_opened_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_closed {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_closed", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_closed_banned {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_closed_banned", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_closed_down {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_closed_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_closed_hover {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_closed_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_closed_normal {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_closed_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_disable {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_disable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_opened {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_opened", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_opened_down {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_opened_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_opened_hover {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_opened_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_opened_normal {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_opened_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_status_banned {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_status_banned", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_status_closed {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_status_closed", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_status_disable {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_status_disable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_status_opened {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_status_opened", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_status_talking {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_status_talking", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_talking {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_talking", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap multivideo_voice_talking_normal {
            get {
                object obj = ResourceManager.GetObject("multivideo_voice_talking_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap mute__2_ {
            get {
                object obj = ResourceManager.GetObject("mute__2_", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap new_function_close {
            get {
                object obj = ResourceManager.GetObject("new_function_close", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap new_function_left_hover {
            get {
                object obj = ResourceManager.GetObject("new_function_left_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap new_function_left_normal {
            get {
                object obj = ResourceManager.GetObject("new_function_left_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap new_function_right_hover {
            get {
                object obj = ResourceManager.GetObject("new_function_right_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap new_function_right_normal {
            get {
                object obj = ResourceManager.GetObject("new_function_right_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap new_plugin {
            get {
                object obj = ResourceManager.GetObject("new_plugin", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap no_img {
            get {
                object obj = ResourceManager.GetObject("no_img", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap normal {
            get {
                object obj = ResourceManager.GetObject("normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Norml {
            get {
                object obj = ResourceManager.GetObject("Norml", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OffLine_Close_Down {
            get {
                object obj = ResourceManager.GetObject("OffLine_Close_Down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OffLine_Close_Hover {
            get {
                object obj = ResourceManager.GetObject("OffLine_Close_Hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OffLine_Close_Nomal {
            get {
                object obj = ResourceManager.GetObject("OffLine_Close_Nomal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OffLine_Information {
            get {
                object obj = ResourceManager.GetObject("OffLine_Information", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ok {
            get {
                object obj = ResourceManager.GetObject("ok", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap online {
            get {
                object obj = ResourceManager.GetObject("online", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OnLine1 {
            get {
                object obj = ResourceManager.GetObject("OnLine1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OperateLoading {
            get {
                object obj = ResourceManager.GetObject("OperateLoading", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap panelcenterbtn {
            get {
                object obj = ResourceManager.GetObject("panelcenterbtn", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap password_text_head {
            get {
                object obj = ResourceManager.GetObject("password_text_head", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PasteHS {
            get {
                object obj = ResourceManager.GetObject("PasteHS", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PasteHSNew {
            get {
                object obj = ResourceManager.GetObject("PasteHSNew", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap pic_favor {
            get {
                object obj = ResourceManager.GetObject("pic_favor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap pic_favorNew {
            get {
                object obj = ResourceManager.GetObject("pic_favorNew", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap pic_trans_fail {
            get {
                object obj = ResourceManager.GetObject("pic_trans_fail", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap picture {
            get {
                object obj = ResourceManager.GetObject("picture", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon picture1 {
            get {
                object obj = ResourceManager.GetObject("picture1", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
    }
}
