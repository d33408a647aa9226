using Xunit;

namespace Program.Tests
{
    public class BuildTests
    {
        [Fact]
        public void RunnerFindsTests()
        {
            Assert.True(true);
        }
    }
}
