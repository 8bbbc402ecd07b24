/*
 * Loads embedded images, icons and other objects from the resource table of a separately loaded
 * resource assembly, and for a fixed set of logo names first looks for a replacement file under a
 * CompanyLogo folder next to the executable. A failed lookup is logged and the method returns a
 * default value instead of throwing, so callers must be ready for null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.ResourceManage
{
    /// <summary>
    /// 资源管理器
    /// </summary>
    public class ResManager<T>
    {
        /// <summary>
        /// Together these form the resource base name "IMPP.Resource.Properties.Resources", which
        /// is looked up in the assembly loaded by name.
        /// </summary>
        private const string _assemblyName = "IMPP.Resource", _resourceName = "Properties.Resources";

        /// <summary>
        /// 获取系统资源
        /// </summary>
        /// <param name="resName">资源名称</param>
        /// <returns></returns>
        public static T Resource(string resName)
        {
            try
            {
                // The assembly load and the ResourceManager are created again on every call;
                // nothing is cached between lookups.
                Assembly assem = Assembly.Load(_assemblyName);
                ResourceManager rs = new ResourceManager(_assemblyName + "." + _resourceName, assem);
                // The object is cast to T. If the lookup or the cast fails, the catch logs the
                // error and returns default(T), which is null for reference types such as Image.
                return (T)rs.GetObject(resName);
            }
            catch (Exception ex)
            {
                Loger.Error("ResManager:GetResource", ex);
                return default(T);
            }
        }

        /// <summary>
        /// 从本地logo目录获取资源图片，不存在时取系统资源
        /// </summary>
        /// <param name="resName"></param>
        /// <returns></returns>
        public static Image LocalImage(string resName)
        {
            try
            {
                // Example: for "sys_logo_50" the path is the startup folder plus
                // \CompanyLogo\sys_logo_50.png. The trim avoids a doubled separator when the
                // startup path ends in a backslash.
                string path = Application.StartupPath.TrimEnd('\\') + "\\CompanyLogo\\" + resName + ".png";
                // Only these five names can be replaced by a local file. The comparisons are
                // ordinal and case-sensitive, so callers must use the exact casing, such as
                // "sys_Logo_16" but "sys_logo_50".
                if (resName == "about_logo")
                {
                    if (File.Exists(path))
                    {
                        return new Bitmap(path);
                    }
                }

                if (resName == "sys_Logo_16")
                {
                    if (File.Exists(path))
                    {
                        return new Bitmap(path);
                    }
                }

                if (resName == "sys_logo_50")
                {
                    if (File.Exists(path))
                    {
                        return Image.FromFile(path);
                    }
                }

                if (resName == "sys_Logo_BackImg")
                {
                    if (File.Exists(path))
                    {
                        return new Bitmap(path);
                    }
                }

                if (resName == "window_default_head")
                {
                    if (File.Exists(path))
                    {
                        return new Bitmap(path);
                    }
                }
                // Any other name, and any allowed name without a local file, falls back to the
                // embedded resource.
                try
                {
                    Assembly assem = Assembly.Load(_assemblyName);
                    ResourceManager rs = new ResourceManager(_assemblyName + "." + _resourceName, assem);
                    return (Bitmap)rs.GetObject(resName);
                }
                catch (Exception ex)
                {
                    Loger.Error("ResManager:GetResource", ex);
                    return (Bitmap)new object();
                }
            }
            catch (Exception)
            {

                // Any failure not handled inside, such as a local file that cannot be read as an
                // image, ends here as null without logging.
                return null;
            }
        }
        /// <summary>
        /// 从本地logo目录获取资源图标，不存在时取系统资源
        /// </summary>
        /// <param name="resName"></param>
        /// <returns></returns>
        public static Icon LocalIcon(string resName)
        {
            try
            {
                // Same lookup order as LocalImage, but with .ico files and an Icon result.
                string path = Application.StartupPath.TrimEnd('\\') + "\\CompanyLogo\\" + resName + ".ico";
                // Five icon names can be replaced locally; as with images, the name must match the
                // casing exactly.
                if (resName == "sys_logo_all")
                {
                    if (File.Exists(path))
                    {
                        return new Icon(path);
                    }
                }

                if (resName == "sys_logo_leave16")
                {
                    if (File.Exists(path))
                    {
                        return new Icon(path);
                    }
                }

                if (resName == "sys_logo_normal16")
                {
                    if (File.Exists(path))
                    {
                        return new Icon(path);
                    }
                }

                if (resName == "sys_logo_offline16")
                {
                    if (File.Exists(path))
                    {
                        return new Icon(path);
                    }
                }

                if (resName == "sys_small")
                {
                    if (File.Exists(path))
                    {
                        return new Icon(path);
                    }
                }
                try
                {
                    Assembly assem = Assembly.Load(_assemblyName);
                    ResourceManager rs = new ResourceManager(_assemblyName + "." + _resourceName, assem);
                    return (Icon)rs.GetObject(resName);
                }
                catch (Exception ex)
                {
                    Loger.Error("ResManager:GetResource", ex);
                    return (Icon)new object();
                }
            }
            catch (Exception)
            {

                // A failure here, such as an unreadable .ico file, returns null without logging.
                return null;
            }
        }
    }
}
