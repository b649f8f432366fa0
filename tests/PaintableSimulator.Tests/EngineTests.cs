using Xunit;
using PaintableSimulator.Engine;
namespace PaintableSimulator.Tests
{
    public class EngineTests
    {
        [Fact]
        public void Plugins()
        {
            RemoteSimulator s = new RemoteSimulator();
            Assert.NotEmpty(s.Plugins.ValidProcessFragments);
        }
    }
}
