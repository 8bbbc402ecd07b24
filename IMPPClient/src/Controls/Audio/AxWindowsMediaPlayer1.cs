using System;
using System.Management;
using System.Windows.Forms;
using IMPP.Common;
using System.Drawing.Imaging;
using IMPP.Client.Controls.Audio;

namespace IMPP.Client.Controls.Audio
{
    /// <summary>
    /// 音频录入结束委托
    /// </summary>
    /// <param name="audio">录制完成的对象</param>
    /// <param name="ex">录制失败时的异常信息，为空表示录制成功</param>
    public delegate void TransCompletedHandler(AudioControl audio, Exception ex , com.vision.smack.packet.XmppMessage message = null);

}
