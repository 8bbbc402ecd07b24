using System.Drawing;
using System.IO;
using System.Reflection;

namespace AutoPatch.Properties
{
  /// <summary>
  /// The updater's images, embedded in the assembly (Resources/*.png).
  /// </summary>
  internal class Resources
  {
    private static Bitmap GetBitmap(string name)
    {
      using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("AutoPatch.Resources." + name + ".png"))
      {
        return new Bitmap(new Bitmap(stream));
      }
    }

    internal static Bitmap background_info { get { return GetBitmap("background_info"); } }
    internal static Bitmap background_normal { get { return GetBitmap("background_normal"); } }
    internal static Bitmap badface { get { return GetBitmap("badface"); } }
    internal static Bitmap btn_down { get { return GetBitmap("btn_down"); } }
    internal static Bitmap btn_hover { get { return GetBitmap("btn_hover"); } }
    internal static Bitmap btn_normal { get { return GetBitmap("btn_normal"); } }
    internal static Bitmap circle { get { return GetBitmap("circle"); } }
    internal static Bitmap completed { get { return GetBitmap("completed"); } }
    internal static Bitmap computer { get { return GetBitmap("computer"); } }
    internal static Bitmap progress_back_right { get { return GetBitmap("progress_back_right"); } }
    internal static Bitmap progress_error_left { get { return GetBitmap("progress_error_left"); } }
    internal static Bitmap progress_error_right { get { return GetBitmap("progress_error_right"); } }
    internal static Bitmap progress_front_left { get { return GetBitmap("progress_front_left"); } }
    internal static Bitmap progress_front_right { get { return GetBitmap("progress_front_right"); } }
    internal static Bitmap scroll_down { get { return GetBitmap("scroll_down"); } }
    internal static Bitmap scroll_up { get { return GetBitmap("scroll_up"); } }
    internal static Bitmap slider_down { get { return GetBitmap("slider_down"); } }
    internal static Bitmap slider_up { get { return GetBitmap("slider_up"); } }
  }
}
