/*
 * Maps an emoticon image file name to a bracketed text label, so that a face image inside a chat
 * message can appear as plain text in an alert. The indexer is the only entry point. RTFMessage
 * calls it with the name captured from an #img# tag, once that name starts with "Face_" and ends
 * with "gif", and appends the returned label to the alert text. The lookup is a fixed switch over
 * 101 names, Face_0.gif through Face_100.gif. Every other input, null included, falls through to a
 * generic label.
 */
namespace IMPP.Client.Business.MessageAlert
{
    /// <summary>
    /// Has no fields and no state, so one instance can be kept and reused for every lookup, as
    /// RTFMessage does with its own field.
    /// </summary>
    public class FaceDescription
    {
        /// <summary>
        /// Read-only indexer keyed by the bare file name, not by a number or a path: "Face_3.gif"
        /// matches, while "3", "Face_3" or "faces\\Face_3.gif" all reach the default branch.
        /// </summary>
        public string this[string index]
        {
            get
            {
                // Every branch below reassigns this, so the empty start value never reaches the
                // result.
                string str = "";
                // A switch on a string compares with ordinal, case-sensitive equality, so
                // "face_0.gif" or "Face_0.GIF" do not match. A new face must be added with exactly
                // the spelling that appears inside the #img# tag.
                switch (index)
                {
                    // Numbering starts at 0 with no zero padding, so "Face_00.gif" or
                    // "Face_01.gif" are unknown names and get the generic label.
                    case "Face_0.gif":
                        str = "微笑";
                        break;
                    case "Face_1.gif":
                        str = "撇嘴";
                        break;
                    case "Face_2.gif":
                        str = "色";
                        break;
                    case "Face_3.gif":
                        str = "发呆";
                        break;
                    case "Face_4.gif":
                        str = "得意";
                        break;
                    case "Face_5.gif":
                        str = "流泪";
                        break;
                    case "Face_6.gif":
                        str = "害羞";
                        break;
                    case "Face_7.gif":
                        str = "闭嘴";
                        break;
                    case "Face_8.gif":
                        str = "睡";
                        break;
                    case "Face_9.gif":
                        str = "大哭";
                        break;
                    // Names from 10 upward differ from single-digit ones only by length. Each name
                    // is matched whole rather than by prefix, so "Face_1.gif" and "Face_10.gif"
                    // are separate cases.
                    case "Face_10.gif":
                        str = "尴尬";
                        break;
                    case "Face_11.gif":
                        str = "发怒";
                        break;
                    case "Face_12.gif":
                        str = "调皮";
                        break;
                    case "Face_13.gif":
                        str = "呲牙";
                        break;
                    case "Face_14.gif":
                        str = "惊讶";
                        break;
                    case "Face_15.gif":
                        str = "难过";
                        break;
                    case "Face_16.gif":
                        str = "酷";
                        break;
                    case "Face_17.gif":
                        str = "冷汗";
                        break;
                    case "Face_18.gif":
                        str = "抓狂";
                        break;
                    case "Face_19.gif":
                        str = "吐";
                        break;
                    case "Face_20.gif":
                        str = "偷笑";
                        break;
                    case "Face_21.gif":
                        str = "可爱";
                        break;
                    case "Face_22.gif":
                        str = "白眼";
                        break;
                    case "Face_23.gif":
                        str = "傲慢";
                        break;
                    case "Face_24.gif":
                        str = "饥饿";
                        break;
                    case "Face_25.gif":
                        str = "困";
                        break;
                    case "Face_26.gif":
                        str = "惊恐";
                        break;
                    case "Face_27.gif":
                        str = "流汗";
                        break;
                    case "Face_28.gif":
                        str = "憨笑";
                        break;
                    case "Face_29.gif":
                        str = "大兵";
                        break;
                    case "Face_30.gif":
                        str = "奋斗";
                        break;
                    case "Face_31.gif":
                        str = "咒骂";
                        break;
                    case "Face_32.gif":
                        str = "疑问";
                        break;
                    case "Face_33.gif":
                        str = "嘘";
                        break;
                    case "Face_34.gif":
                        str = "晕";
                        break;
                    case "Face_35.gif":
                        str = "折磨";
                        break;
                    case "Face_36.gif":
                        str = "衰";
                        break;
                    case "Face_37.gif":
                        str = "骷髅";
                        break;
                    case "Face_38.gif":
                        str = "敲打";
                        break;
                    case "Face_39.gif":
                        str = "再见";
                        break;
                    case "Face_40.gif":
                        str = "擦汗";
                        break;
                    case "Face_41.gif":
                        str = "抠鼻";
                        break;
                    case "Face_42.gif":
                        str = "鼓掌";
                        break;
                    case "Face_43.gif":
                        // Labels may be longer than one word. The caller appends whatever string
                        // comes back without trimming, so a multi-character label like this one
                        // appears in full in the alert.
                        str = "糗大了";
                        break;
                    case "Face_44.gif":
                        str = "坏笑";
                        break;
                    case "Face_45.gif":
                        str = "左哼哼";
                        break;
                    case "Face_46.gif":
                        str = "右哼哼";
                        break;
                    case "Face_47.gif":
                        str = "哈欠";
                        break;
                    case "Face_48.gif":
                        str = "鄙视";
                        break;
                    case "Face_49.gif":
                        str = "委屈";
                        break;
                    case "Face_50.gif":
                        str = "快哭了";
                        break;
                    case "Face_51.gif":
                        str = "阴险";
                        break;
                    case "Face_52.gif":
                        str = "亲亲";
                        break;
                    case "Face_53.gif":
                        str = "吓";
                        break;
                    case "Face_54.gif":
                        str = "可怜";
                        break;
                    case "Face_55.gif":
                        str = "菜刀";
                        break;
                    case "Face_56.gif":
                        str = "西瓜";
                        break;
                    case "Face_57.gif":
                        str = "啤酒";
                        break;
                    case "Face_58.gif":
                        str = "篮球";
                        break;
                    case "Face_59.gif":
                        str = "乒乓";
                        break;
                    case "Face_60.gif":
                        str = "咖啡";
                        break;
                    case "Face_61.gif":
                        str = "饭";
                        break;
                    case "Face_62.gif":
                        str = "猪头";
                        break;
                    case "Face_63.gif":
                        str = "玫瑰";
                        break;
                    // Entries are independent: reordering the cases or inserting a new one
                    // anywhere does not change the result for existing names, because each case
                    // matches one literal and C# rejects duplicate case labels.
                    case "Face_64.gif":
                        str = "凋谢";
                        break;
                    case "Face_65.gif":
                        str = "示爱";
                        break;
                    case "Face_66.gif":
                        str = "爱心";
                        break;
                    case "Face_67.gif":
                        str = "心碎";
                        break;
                    case "Face_68.gif":
                        str = "蛋糕";
                        break;
                    case "Face_69.gif":
                        str = "闪电";
                        break;
                    case "Face_70.gif":
                        str = "炸弹";
                        break;
                    case "Face_71.gif":
                        str = "刀";
                        break;
                    case "Face_72.gif":
                        str = "足球";
                        break;
                    case "Face_73.gif":
                        str = "瓢虫";
                        break;
                    case "Face_74.gif":
                        str = "便便";
                        break;
                    case "Face_75.gif":
                        str = "月亮";
                        break;
                    case "Face_76.gif":
                        str = "太阳";
                        break;
                    case "Face_77.gif":
                        str = "礼物";
                        break;
                    case "Face_78.gif":
                        str = "拥抱";
                        break;
                    case "Face_79.gif":
                        str = "强";
                        break;
                    case "Face_80.gif":
                        str = "弱";
                        break;
                    case "Face_81.gif":
                        str = "握手";
                        break;
                    case "Face_82.gif":
                        str = "胜利";
                        break;
                    case "Face_83.gif":
                        str = "抱拳";
                        break;
                    case "Face_84.gif":
                        str = "勾引";
                        break;
                    case "Face_85.gif":
                        str = "拳头";
                        break;
                    case "Face_86.gif":
                        str = "差劲";
                        break;
                    case "Face_87.gif":
                        str = "爱你";
                        break;
                    // Not every label is Chinese text: entries 88 and 89 return Latin letters,
                    // which are still wrapped, giving "[NO]" and "[OK]".
                    case "Face_88.gif":
                        str = "NO";
                        break;
                    case "Face_89.gif":
                        str = "OK";
                        break;
                    case "Face_90.gif":
                        str = "爱情";
                        break;
                    case "Face_91.gif":
                        str = "飞吻";
                        break;
                    case "Face_92.gif":
                        str = "跳跳";
                        break;
                    case "Face_93.gif":
                        str = "发抖";
                        break;
                    case "Face_94.gif":
                        str = "怄火";
                        break;
                    case "Face_95.gif":
                        str = "转圈";
                        break;
                    case "Face_96.gif":
                        str = "磕头";
                        break;
                    case "Face_97.gif":
                        str = "回头";
                        break;
                    case "Face_98.gif":
                        str = "跳绳";
                        break;
                    case "Face_99.gif":
                        str = "挥手";
                        break;
                    // Face_100.gif is the highest index handled. A message that refers to
                    // Face_101.gif or above gets the default label, even though it passes the
                    // caller's Face_/gif check.
                    case "Face_100.gif":
                        str = "激动";
                        break;
                    // Fallback for any name not listed above, including names the caller has
                    // already filtered to start with "Face_" and end with "gif". The result is
                    // then "[表情]" rather than an empty pair of brackets or an exception.
                    default:
                        str = "表情";
                        break;
                }
                // Every label, known or default, is wrapped in square brackets, so the result is
                // never empty and always has the form "[label]". For example, "Face_0.gif" returns
                // "[微笑]". RTFMessage joins the label directly to the neighbouring text, so
                // "hi#img#Face_0.gif#/img#" becomes "hi[微笑]".
                return "[" + str + "]";
            }
        }
    }
}
