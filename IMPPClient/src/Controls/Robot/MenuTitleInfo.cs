/*
 * Pairs a title id with a title name as two strings, stored and returned unchanged through their
 * properties, with no check on either value.
 */
namespace IMPP.Client.Controls.Robot
{
    /// <summary>
    /// 菜单标题
    /// </summary>
    public class MenuTitleInfo
    {
        private string _TitleID;
        /// <summary>
        /// 标题ID
        /// </summary>
        public string TitleID
        {
            get { return _TitleID; }
            set { _TitleID = value; }
        }
        private string _TitleName;
        /// <summary>
        /// 标题名称
        /// </summary>
        public string TitleName
        {
            get { return _TitleName; }
            set { _TitleName = value; }
        }
    }
}
