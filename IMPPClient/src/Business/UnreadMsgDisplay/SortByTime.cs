/*
 * Orders XmppMessage objects by their Time text, parsed as DateTime, earliest first, for sorting
 * nongeneric collections through IComparer.
 */
using System;
using System.Collections;
using com.vision.smack.packet;

namespace IMPP.Client.Business.UnreadMsgDisplay
{

    /// <summary>
    /// 用于对List中记录按时间顺序排序的比较器
    /// </summary>
    public class SortByTime : IComparer
    {
        int IComparer.Compare(object a, object b)
        {
            // Both arguments must be XmppMessage, or the cast throws; Time text that
            // DateTime.Parse cannot read in the current culture throws FormatException.
            DateTime time1 = DateTime.Parse(((XmppMessage)a).Time);
            DateTime time2 = DateTime.Parse(((XmppMessage)b).Time);

            return time1.CompareTo(time2);
        }
    }
}
