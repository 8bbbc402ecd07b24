/*
 * Static helpers for the desktop client: opening and reusing skinned forms, shaking a form,
 * building version strings, finding open chat windows, DES string encoding and XML serialization.
 * Every OpenForm overload funnels into _OpenForm, which picks modal or non-modal display from the
 * location. _OpenForm gets its instance from GetFormIsOpen, which reuses a form already in
 * Application.OpenForms, found by full type name through GetFormIsOpenName, or builds a new one,
 * then tags and activates it. Security keeps static state read once per type: the DES key taken
 * from the "Connection" app setting and the byte array used as the IV.
 */
namespace IMPP.Client
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Security.Cryptography;
    using Utilities.Lib.Base.NLog;

    using IMPP.UI;
    using IMPP.Common;

    using IMPP.Client.Forms;
    using System.Management;

    using com.vision.smack.muc;

    using System.Xml.Linq;
    using System.Reflection;


    /// <summary>
    /// 系统公共服务
    /// </summary>
    public class CommMethod
    {

        /// <summary>
        /// 设置窗体的统一属性
        /// </summary>
        /// <param name="openForm">窗体</param>
        /// <returns>设置后的窗体</returns>
        public static CCSkinMain SetOpenFormProperty(UI.CCSkinMain openForm)
        {
            // A null form is returned as null untouched; otherwise the same instance comes back
            // with resizing, moving, rounded corners, icon, border and all caption buttons
            // switched off, so the call can be chained.
            if (openForm != null)
            {
                openForm.CanResize = false;
                openForm.Mobile = UI.MobileStyle.None;
                openForm.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
                openForm.ShowDrawIcon = false;
                openForm.ShowBorder = false;
                openForm.MaximizeBox = false;
                openForm.MinimizeBox = false;
                openForm.ControlBox = false;
            }

            return openForm;
        }

        /// <summary>
        /// 窗体震动
        /// 说明：调用方法抖动效果更明显：
        /// frmVibration(this);
        /// </summary>
        /// <param name="frm">需要震动的窗体</param>
        public static void frmVibration(CCSkinMain frm)
        {
            // The start point is kept so every step is an offset from it and the final assignment
            // puts the form back exactly where it began.
            Point point = frm.Location;//得到窗体当前的坐标，以便于用该坐标进行震动
            int r = 3;//定义半径等于3中“震动”
            for (int j = 0; j < 3; j++)//定义左右震动3次
            {
                for (int i = -r; i <= r; i++)//窗体右边震动
                {
                    // With r = 3, i running -3..3 gives x = 0, 2, 3, 3, 3, 2, 0 (Convert.ToInt32
                    // rounds sqrt 5 to 2 and sqrt 8 to 3) while y goes +3..-3, so this loop traces
                    // the right half of a circle from bottom to top.
                    int x = Convert.ToInt32(Math.Sqrt(r * r - i * i));
                    int y = -i;
                    frm.Location = new Point(point.X + x, point.Y + y);
                    System.Threading.Thread.Sleep(10);
                }
                // The mirrored loop traces the left half from top back to bottom, so each outer
                // pass is one full circle of 14 moves; three passes at 10 ms each block the
                // calling thread for about 420 ms.
                for (int i = r; i >= -r; i--) //窗体左边震动
                {
                    int x = -Convert.ToInt32(Math.Sqrt(r * r - i * i));
                    int y = -i;
                    frm.Location = new Point(point.X + x, point.Y + y);
                    System.Threading.Thread.Sleep(10);
                }
            }
            frm.Location = point;

        }
        /// <summary>
        /// Scans every open form and keeps overwriting the result, so with several instances of one
        /// type the last one in OpenForms order is returned; null means none is open.
        /// </summary>
        private static CCSkinMain GetFormIsOpenName(string formFullName)
        {
            CCSkinMain findForm = null;
            foreach (Form childForm in System.Windows.Forms.Application.OpenForms)
            {
                if (childForm is CCSkinMain && childForm.GetType().FullName == formFullName)
                {
                    findForm = (CCSkinMain)childForm;
                }
            }
            return findForm;
        }

        /// <summary>
        /// 获取某窗体是否已打开
        /// </summary>
        /// <param name="formType">打开窗体类型</param>
        /// <param name="formLocation">呈现的位置</param>
        /// <param name="BusinessID">业务Id</param>
        /// <param name="title">窗体属性</param>
        /// <returns></returns>
        private static CCSkinMain GetFormIsOpen(OpenFormType formType, OpenFormLocation formLocation, string title, object BusinessID)
        {
            // Only the four cases below produce a form; any other formType leaves this null, and
            // _OpenForm would then call ShowDialog or Show on null.
            CCSkinMain thisForm = null;

            switch (formType)
            {
                #region 打开窗体
                //打开联系人搜索窗口
                case OpenFormType.FindContact:
                    // This lookup uses a name without the Forms segment, while the other cases
                    // include it, so it finds an open instance only when the search form's full
                    // type name matches this string.
                    thisForm = GetFormIsOpenName("IMPP.Client.frmSearchLinkman");
                    if (thisForm == null)
                    {
                        thisForm = new frmSearchLinkman(BusinessID);
                    }
                    break;

                case OpenFormType.Settings:
                    thisForm = GetFormIsOpenName("IMPP.Client.Forms.frmSettings");
                    if (thisForm == null)
                    {
                        thisForm = new IMPP.Client.Forms.frmSettings(formLocation, title, BusinessID);
                    }
                    break;

                case OpenFormType.SkinManager:
                    thisForm = GetFormIsOpenName("IMPP.Client.Forms.frmSkinManager");
                    if (thisForm == null)
                    {
                        thisForm = new IMPP.Client.Forms.frmSkinManager(formLocation, title, BusinessID);
                    }
                    break;

                case OpenFormType.About:
                    thisForm = GetFormIsOpenName("IMPP.Client.Business.Help.frmAbout");
                    if (thisForm == null)
                    {
                        thisForm = new IMPP.Client.Business.Help.frmAbout();
                    }
                    // The About form stays above other windows only while the main window flag is
                    // false.
                    if (IMPPManager.Instance.ShowMainFlag)
                    {
                        thisForm.TopMost = false;
                    }
                    else
                    {
                        thisForm.TopMost = true;
                    }
                    break;
                #endregion
            }
            if (thisForm != null)
            {
                // object + string concatenates, so a null BusinessID contributes nothing:
                // BusinessID 42 with title "A" gives "42A", null with "A" gives "A".
                thisForm.Tag = BusinessID + title;
                // Activate runs for reused and new forms alike, before _OpenForm shows them.
                thisForm.Activate();
            }
            return thisForm;
        }

        #region 打开窗体公共方法

        /// <summary>
        /// 打开窗体公共方法
        /// </summary>
        /// <param name="formType">打开窗体类型</param>
        /// <param name="formLocation">呈现的位置</param>
        /// <returns></returns>
        public static CCSkinMain OpenForm(OpenFormType formType, OpenFormLocation formLocation)
        {
            // Passes null for the business id; the childForm overload further down passes ""
            // instead, and both give the same Tag because null concatenates as empty.
            return _OpenForm(formType, formLocation, null, null, "", null);
        }


        /// <summary>
        /// 打开窗体公共方法
        /// </summary>
        /// <param name="formType">打开窗体类型</param>
        /// <param name="formLocation">呈现的位置</param>
        /// <param name="fMain">主界面</param>
        /// <returns></returns>
        public static CCSkinMain OpenForm(OpenFormType formType, OpenFormLocation formLocation, frmMain fMain)
        {
            return _OpenForm(formType, formLocation, fMain, null,
                "", null);
        }

        /// <summary>
        /// 打开窗体公共方法
        /// </summary>
        /// <param name="formType">打开窗体类型</param>
        /// <param name="formLocation">呈现的位置</param>
        /// <param name="title">窗体属性</param>
        /// <returns></returns>
        public static CCSkinMain OpenForm(OpenFormType formType, OpenFormLocation formLocation, string title)
        {
            return _OpenForm(formType, formLocation, null, null, title, null);
        }

        /// <summary>
        /// 打开窗体公共方法
        /// </summary>
        /// <param name="formType">打开窗体类型</param>
        /// <param name="formLocation">呈现的位置</param>
        /// <param name="fMain">主界面</param>
        /// <param name="title">窗体属性</param>
        /// <returns></returns>
        public static CCSkinMain OpenForm(OpenFormType formType, OpenFormLocation formLocation, frmMain fMain, string title)
        {
            return _OpenForm(formType, formLocation, fMain, null, title, null);
        }

        /// <summary>
        /// 打开窗体公共方法
        /// </summary>
        /// <param name="formType">打开窗体类型</param>
        /// <param name="formLocation">呈现的位置</param>
        /// <param name="fMain">主界面</param>
        /// <param name="title">窗体属性</param>
        /// <param name="BusinessID">业务Id</param>
        /// <returns></returns>
        public static CCSkinMain OpenForm(OpenFormType formType, OpenFormLocation formLocation, frmMain fMain, string title, object BusinessID)
        {
            return _OpenForm(formType, formLocation, fMain, null, title, BusinessID);
        }

        /// <summary>
        /// 打开窗体公共方法
        /// </summary>
        /// <param name="formType">打开窗体类型</param>
        /// <param name="formLocation">呈现的位置</param>
        /// <param name="title">窗体属性</param>
        /// <param name="BusinessID">业务Id</param>
        /// <returns></returns>
        public static CCSkinMain OpenForm(OpenFormType formType, OpenFormLocation formLocation, string title, object BusinessID)
        {
            return _OpenForm(formType, formLocation, null, null, title, BusinessID);
        }

        /// <summary>
        /// 打开窗体公共方法
        /// </summary>
        /// <param name="formType">打开窗体类型</param>
        /// <param name="formLocation">呈现的位置</param>
        /// <param name="fMain">主界面</param>
        /// <param name="childForm">当前窗体</param>
        /// <returns></returns>
        public static CCSkinMain OpenForm(OpenFormType formType, OpenFormLocation formLocation, frmMain fMain, CCSkinMain childForm)
        {
            return _OpenForm(formType, formLocation, fMain, childForm,
                "", "");
        }

        /// <summary>
        /// 打开窗体公共方法
        /// </summary>
        /// <param name="formType">打开窗体类型</param>
        /// <param name="formLocation">呈现的位置</param>
        /// <param name="fMain">主界面</param>
        /// <param name="childForm">当前窗体</param>
        /// <param name="title">窗体属性</param>
        /// <param name="BusinessID">业务Id</param>
        /// <returns></returns>
        private static CCSkinMain _OpenForm(OpenFormType formType, OpenFormLocation formLocation, frmMain fMain,
            CCSkinMain childForm, string title, object BusinessID)
        {
            CCSkinMain thisForm = null;
            // Any location other than the two popup kinds opens nothing and returns null.
            switch (formLocation)
            {
                case OpenFormLocation.PopupIsModal:
                    thisForm = GetFormIsOpen(formType, formLocation, title, BusinessID);
                    // ShowDialog blocks until the user closes the form, so the returned reference
                    // points to a closed dialog.
                    thisForm.ShowDialog();
                    break;
                case OpenFormLocation.PopupNotModal:
                    thisForm = GetFormIsOpen(formType, formLocation, title, BusinessID);
                    thisForm.Show();
                    // Resetting WindowState after Show restores a reused instance the user had
                    // minimized, and BringToFront raises it above its siblings.
                    thisForm.WindowState = FormWindowState.Normal;
                    thisForm.BringToFront();
                    break;
            }
            return thisForm;
        }

        #endregion

        /// <summary>
        /// 获取当前执行的程序版本
        /// </summary>
        /// <returns>当前版本号</returns>
        public static string GetVersion()
        {
            //当前应用程序的版本号            
            System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // Stays empty if an IOException is caught below, so callers can receive "" rather than
            // a version string.
            string strVersion = "";
            try
            {
                //组装
                string version = ver.Major + "." + ver.Minor + "." + ver.Build;
                string file = IMPP.Helper.Config.ConfigPath.RootApplicationPath + "version.dat";
                if (File.Exists(file))
                {
                    // The content is appended verbatim, so any whitespace or line break in the
                    // file ends up in the version string.
                    version = version + "." + File.ReadAllText(file, System.Text.Encoding.Default);
                }
                else
                {
                    version = version + "." + ver.Revision;
                }

                strVersion = string.Format("imp_pc_{0}", version);
            }
            catch (IOException ex)
            {
                // Read failures are only logged and leave strVersion empty, unlike other
                // exceptions, which fall back to the full assembly version and show a warning box.
                Loger.Error(ex);
            }
            catch (Exception ee)
            {
                strVersion = string.Format("imp_pc_{0}", ver.ToString());
                MessageBoxEx.Show("读取文件版本发生错误！\r\n" + ee.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return strVersion;
        }

        /// <summary>
        /// 获取当前执行的程序版重要版本号
        /// </summary>
        /// <returns>当前版本号</returns>
        public static string GetVersionMajor()
        {
            //当前应用程序的版本号            
            System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            //组装
            return string.Format("V{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
        }

        /// <summary>
        /// P2P聊天界面及群聊 查询是否已打开
        /// </summary>
        /// <param name="formFullName"></param>
        /// <param name="uInfo"></param>
        /// <returns></returns>
        public static CCSkinMain GetOpenFormByP2P(string formFullName, UserInfo uInfo)
        {
            // Unlike GetFormIsOpenName this returns the first match, and a form qualifies only
            // when its ToUserInfo compares equal with == to uInfo, so one window per conversation
            // partner can be found.
            foreach (Form childForm in System.Windows.Forms.Application.OpenForms)
            {
                if (childForm is CCSkinMain && childForm.GetType().FullName == formFullName)
                {
                    CCSkinMain thisForm = (CCSkinMain)childForm;
                    if (thisForm != null && thisForm.ToUserInfo == uInfo)
                    {
                        return thisForm;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 聊天室聊天界面 查询是否已打开
        /// </summary>
        /// <param name="formFullName">窗体事件</param>
        /// <param name="cRoom">聊天室</param>
        /// <returns></returns>
        public static CCSkinMain GetOpenFormByChatRoom(string formFullName, ChatRoom cRoom)
        {
            // Same search as GetOpenFormByP2P, matching ToUserInfo against the chat room instead
            // of a user.
            foreach (Form childForm in System.Windows.Forms.Application.OpenForms)
            {
                if (childForm is CCSkinMain && childForm.GetType().FullName == formFullName)
                {
                    CCSkinMain thisForm = (CCSkinMain)childForm;
                    if (thisForm != null && thisForm.ToUserInfo == cRoom)
                    {
                        return thisForm;
                    }
                }
            }
            return null;
        }

    }

    /// <summary>
    /// 数据加密
    /// 默认密钥向量
    /// </summary>
    public class Security
    {
        /// <summary>
        /// Used as the IV for both encoding and decoding, so the two methods only round-trip while
        /// they share these exact bytes.
        /// </summary>
        private static byte[] Keys = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Read once when the type initializes; both methods use the UTF-8 bytes of this setting as
        /// the DES key, so a missing setting makes every call fail.
        /// </summary>
        private static string _riddle = System.Configuration.ConfigurationSettings.AppSettings["Connection"];

        /// <summary>
        /// 使用DES加密
        /// </summary>
        /// <param name="encryptString">需要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string DES_Encode(string encryptString)
        {
            try
            {
                //secret key
                string str = _riddle;
                //des encode key
                byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(str.Substring(0, str.Length));
                //init vector
                byte[] rgbIV = Keys;
                byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(encryptString);
               
                
                System.Security.Cryptography.DESCryptoServiceProvider dCSP =new System.Security.Cryptography.DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                    

                // With the default CBC mode and PKCS7 padding, "abc" (3 bytes) is padded to one
                // 8-byte block and comes out as a 12-character Base64 string.
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block; reading mStream before it would
                // return the data without that block.
                cStream.FlushFinalBlock();

                return Convert.ToBase64String(mStream.ToArray());
            }
            catch (NullReferenceException)
            {
                // Both handlers rethrow unchanged, so a missing setting, a bad key length or a
                // null input reaches the caller.
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 使用DES解密
        /// </summary>
        /// <param name="decryptString">需要解密的字符串</param>
        /// <returns>解密后的字符串</returns>
        public static string DES_Decode(string decryptString)
        {
            try
            {
                //secret key
                string str = _riddle;

                //desdecode key
                byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(str);
                byte[] rgbIV = Keys;

                //bytes for decryptString
                byte[] inputByteArray = Convert.FromBase64String(decryptString);

                System.Security.Cryptography.DESCryptoServiceProvider DCSP = new System.Security.Cryptography.DESCryptoServiceProvider();

                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();

                return System.Text.Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                // Every failure returns the input unchanged, so plain text passed in comes back as
                // is and callers cannot tell whether decoding took place.
                return decryptString;
            }
        }

        //非对称加密与解密
        public void StartDemo()
        {
            // rsa1 generates a fresh key pair; rsa2 receives only its public part and encrypts,
            // and rsa1 alone can decrypt because it holds the private key.
            System.Security.Cryptography.RSACryptoServiceProvider rsa1 = new System.Security.Cryptography.RSACryptoServiceProvider();//创建密钥生成器实例
            System.Security.Cryptography.RSACryptoServiceProvider rsa2 = new System.Security.Cryptography.RSACryptoServiceProvider();//创建密钥生成器实例

            string PublicOnly = rsa1.ToXmlString(false);//获取rsa1不包含私钥的密钥，并赋值给rsa2使用
            
            string sourceString = "你好吗？这是用于测试的字符串。";
           
            Console.WriteLine("原始数据是：/n{0}/n", sourceString);
            

            //我们使用不包含私钥的rsa2做加密运算
            rsa2.FromXmlString(PublicOnly);

            // false selects PKCS#1 v1.5 padding rather than OAEP; Decrypt must use the same
            // choice.
            byte[] enBuffer = rsa2.Encrypt(System.Text.Encoding.UTF8.GetBytes(sourceString), false);//调用加密方法进行加密
            Console.WriteLine("加密后的数据是：");
            for (int i = 0; i < enBuffer.Length; i++)
            {
                Console.Write("{0:X2} ", enBuffer[i]);
            }

            Console.WriteLine("/n");
            //我们用包含私钥的rsa1做解密运算
            byte[] debuffer = rsa1.Decrypt(enBuffer, false);
            Console.WriteLine("解密后的数据是：");
            Console.WriteLine(System.Text.Encoding.UTF8.GetString(debuffer));


            // Waits for a key press before returning, so the method blocks when run from a
            // console.
            Console.ReadLine();
        }//end method
    }



    /// <summary>
    /// XML序列化工具类
    /// </summary>
    public class Serialize
    {
        /// <summary> 
        /// 序列化对像 
        /// </summary> 
        /// <typeparam name="T"></typeparam> 
        /// <param name="objToXml"></param> 
        /// <returns></returns> 
        public static string SerializerObject<T>(T objToXml)
        {
            StringWriter sWriter = new StringWriter();
            // Uses the runtime type of the argument, not T, so a derived object serializes with
            // its own members; a null argument throws at GetType.
            XmlSerializer currentSerializer = new XmlSerializer(objToXml.GetType());
            currentSerializer.Serialize(sWriter, objToXml);
            return sWriter.GetStringBuilder().ToString();
        }
        /// <summary> 
        /// 反序列化对像 
        /// </summary> 
        /// <typeparam name="T"></typeparam> 
        /// <param name="sXml"></param> 
        /// <returns></returns> 
        public static object DeSerializerObject<T>(string sXml)
        {
            // Deserializes as T and returns it boxed as object, so callers must cast the result
            // back to T.
            XmlReader oReader = XmlReader.Create(new System.IO.StringReader(sXml));
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            return (T)xmlSerializer.Deserialize(oReader);
        }
        /// <summary>
        /// 序列化对象，并将结果保存到指定的XML文件中
        /// </summary>
        /// <param name="data">需要序列化的对象</param>
        /// <param name="fileName">序列化后的文件完整路径</param>
        public static void SerializeXmlFile<T>(T data, string fileName)
        {

            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // FileMode.Create creates the file or truncates an existing one, so earlier content is
            // lost even if serialization then fails.
            FileStream fs = new FileStream(fileName, FileMode.Create);
            serializer.Serialize(fs, data);
            fs.Close();
        }

        /// <summary>
        /// 反序列化对象，并将结果保存到指定对象中
        /// </summary>
        /// <param name="data">需要序列化的对象</param>
        /// <param name="fileName">需要反序列化的文件完整路径</param>
        public static T DesrializeXmlFile<T>(T obj, string fileName)
        {
            // The incoming obj value is never read; the result comes only from the file, or the
            // method throws.
            obj = default(T);//先清空内存中对象内容
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            try
            {
                FileStream fs = new FileStream(fileName, FileMode.Open);
                obj = (T)serializer.Deserialize(fs);
                fs.Close();
            }
            catch (Exception e)
            {
                // Every failure, such as a missing file or malformed XML, surfaces as a plain
                // Exception whose message carries the original message.
                throw new Exception("反序列化失败,原因:" + e.Message);
            }

            return obj;
        }

    }

}
