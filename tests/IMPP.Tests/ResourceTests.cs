using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// IMPP.Resource: the pictures load by name the way the client's ResManager asks for them.
    /// </summary>
    public class ResourceTests
    {
        [Fact]
        public void Resources_LoadByName_AsResManagerAsks_EveryDesignerName()
        {
            // ResManager<T>.Resource: Assembly.Load("IMPP.Resource") + "IMPP.Resource" + "." + "Properties.Resources".
            Assembly assem = Assembly.Load("IMPP.Resource");
            ResourceManager rs = new ResourceManager("IMPP.Resource" + "." + "Properties.Resources", assem);
            Assert.IsType<Bitmap>(rs.GetObject("about_button_down"));
            Assert.IsType<Icon>(rs.GetObject("sys_logo_all"));

            // Every strongly typed property of the Designer pieces finds its picture.
            var properties = assem.GetType("IMPP.Resource.Properties.Resources")
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(Bitmap) || p.PropertyType == typeof(Icon)).ToList();
            Assert.Equal(1000, properties.Count);
            Assert.All(properties, p => Assert.NotNull(p.GetValue(null)));
        }
    }
}
