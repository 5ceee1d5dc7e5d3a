using TeltaBex;
using Xunit;

namespace Tests
{
    public class TeltaBexTests
    {
        // The digit words and units are hidden strings: the stand-in's tokens show which ones the code picks
        // (s340 hundreds, s346 thousands, s366 tens, s352 the decimal part); only 零, 万 and 亿 are plain.
        [Fact]
        public void ConvertSumPicksUnitsAndZerosByPlace()
        {
            ConvertMoney money = new ConvertMoney();
            Assert.Equal("零s352零零", money.ConvertSum(0m));
            Assert.Equal("s340s366s352零零", money.ConvertSum(500m));
            Assert.Equal("s346零s340s366零万s346零s340s366零s352零", money.ConvertSum(20304050.6m));
            Assert.Equal("s346s340s366亿s346s340s366万s346零s340s366s352", money.ConvertSum(123456789012.34m));
            Assert.Equal("零s366", money.Convert2Digit("05"));
            Assert.Equal("s218", money.ConvertSum(1000000000000m));
        }
    }
}
