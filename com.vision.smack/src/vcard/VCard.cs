/*
 * Holds one contact card: nickname, phone, mobile, title, organization, email, and an image with
 * its type string. The constructor sets every value, and each one can be replaced later through
 * its property. Each property reads and writes one backing field with no checks or conversion.
 */
using System;

namespace com.vision.smack.vcard
{
    public class VCard
    {
        private String _nickName;
        private String _phoneNumber;
        private String _mobile;
        private String _title;
        private String _orgnization;
        private String _email;
        private String _imageType;
        /// <summary>
        /// Raw image bytes; imageType holds the matching type string for them.
        /// </summary>
        private byte[] _image;

        /// <summary>
        /// Each argument is stored as given, with no validation. The image array is kept by
        /// reference, so a later change to the caller's array shows through the image property.
        /// </summary>
        public VCard(String p_nickName, String p_phoneNumber, String p_mobile, String p_title, String p_orgnization, String p_email,
            String p_imageType, byte[] p_image)
        {
            this._nickName = p_nickName;
            this._phoneNumber = p_phoneNumber;
            this._mobile = p_mobile;
            this._title = p_title;
            this._orgnization = p_orgnization;
            this._email = p_email;
            this._imageType = p_imageType;
            this._image = p_image;
        }

        public String nickName
        {
            get
            {
                return _nickName;
            }
            set
            {
                _nickName = value;
            }
        }

        public String phoneNumber
        {
            get
            {
                return _phoneNumber;
            }
            set
            {
                _phoneNumber = value;
            }
        }

        public String mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
            }
        }

        public String title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        public String orgnization
        {
            get
            {
                return _orgnization;
            }
            set
            {
                _orgnization = value;
            }
        }

        public String email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
            }
        }

        public String imageType
        {
            get
            {
                return _imageType;
            }
            set
            {
                _imageType = value;
            }
        }

        /// <summary>
        /// The getter returns the stored array itself, so a caller can change the card's image
        /// bytes in place.
        /// </summary>
        public byte[] image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }
    }
}
