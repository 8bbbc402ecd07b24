/*
 * Describes one user permission: the server's ID and value text, the AuthorityName that
 * UserAuthorityManager maps the ID to, and whether it is shown as an input value or a check box.
 */
namespace IMPP.Client.Business.UserAuthority
{
    public class AuthorrityModel
    {
        private string _authorityID;
        /// <summary>
        /// 权限Id
        /// </summary>
        public string AuthorityID
        {
            get { return _authorityID; }
            set { _authorityID = value; }
        }

        private string _authorityValue;
        /// <summary>
        /// 权限值
        /// </summary>
        public string AuthorityValue
        {
            get { return _authorityValue; }
            set { _authorityValue = value; }
        }

        private AuthorityName _authorityName;

        public AuthorityName AuthorityName
        {
            get { return _authorityName; }
            set { _authorityName = value; }
        }

        /// <summary>
        /// Default InputValue; UserAuthorityManager.Init_ switches it to CheckBox when the server
        /// value is empty or the text "null".
        /// </summary>
        private AuthorityType _authorityType = AuthorityType.InputValue;

        public AuthorityType AuthorityType
        {
            get { return _authorityType; }
            set { _authorityType = value; }
        }

        public AuthorrityModel()
        {

        }
    }
}
