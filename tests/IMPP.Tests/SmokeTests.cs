using Xunit;
namespace IMPP.Tests { public class SmokeTests { [Fact] public void Runs() { Assert.True(true); } } }
