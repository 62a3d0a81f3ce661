using ServiceDesktop.EnterpriseAuth.Interface;
using Xunit;

namespace EnterpriseAuth.Tests
{
    public class ProductDataTests
    {
        [Fact]
        public void SerializeCloneCopiesTheLicenceFields()
        {
            ProductData data = new ProductData { BarCodeKey = "B1", ProductVersion = "12.000", ServiceCode = "S1", USBKey = "D1", EnterpriseName = "测试企业" };
            ProductData clone = data.SerializeClone();
            Assert.NotSame(data, clone);
            Assert.Equal("B1", clone.BarCodeKey);
            Assert.Equal("12.000", clone.ProductVersion);
            Assert.Equal("S1", clone.ServiceCode);
            Assert.Equal("D1", clone.USBKey);
            Assert.Equal("测试企业", clone.EnterpriseName);
            // EnterpriseId is never set on the source, so the clone must leave it null; the
            // non-ASCII name checks that such text survives the copy.
            Assert.Null(clone.EnterpriseId);
        }
    }
}
