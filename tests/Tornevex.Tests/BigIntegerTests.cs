using Tornevex;
using Xunit;

namespace Tornevex.Tests
{
    // Gold and the other counters are Tornevex.BigInteger values, shown with K/M/B/T and e suffixes.
    public class BigIntegerTests
    {
        public BigIntegerTests()
        {
            Singleton<LangData>.Instance.Load();
            Singleton<DbcLoader>.Instance.LoadAll();
        }

        [Fact]
        public void ArithmeticKeepsTheValueAndCountersShowIt()
        {
            BigInteger gold = new BigInteger(1500L);
            Assert.Equal("1.500K", gold.ToNumStr());
            gold = gold * 1000;
            Assert.Equal("1.50M", gold.ToNumStr());
            gold = gold + gold;
            Assert.Equal("3.00M", BigInteger.FormatNumStr(gold));
            Assert.Equal("3.000K", (gold / 1000).ToNumStr());
            Assert.Equal("999", new BigInteger(999L).ToNumStr());
            Assert.True(gold > new BigInteger("2999999"));
            Assert.True(gold - 1 < gold);

            BigInteger big = BigInteger.Pow(10f, new BigInteger(15L)) * 2;
            Assert.Equal("2.00T", (big / 1000).ToNumStr());
            Assert.Equal("2.00e15", big.ToNumStr());
            Assert.Equal(big, new BigInteger("2e15"));
        }

        [Fact]
        public void AnExactValueShowsExactly()
        {
            for (long i = 1; i < 1000; i++)
            {
                Assert.Equal(i.ToString(), new BigInteger(i).ToString());
                Assert.Equal(i.ToString(), new BigInteger(i).ToNumStr());
            }
            Assert.Equal("11.10K", new BigInteger(11100L).ToNumStr());
            Assert.Equal("435000000000", new BigInteger(435000000000L).ToString());
            Assert.Equal("1.234K", new BigInteger(1234.5).ToNumStr());
            EncryptBigInteger text = "435000000000";
            Assert.Equal("435000000000", text.ToString());
        }
    }
}
