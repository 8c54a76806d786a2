using DevOperate;
using Xunit;

namespace Tests
{
    public class BuildTests
    {
        [Fact]
        public void DevOperateLoads()
        {
            Assert.Equal(2048, StateObject.BufferSize);
        }
    }
}
