using Tornevex;
using Xunit;

namespace Tornevex.Tests
{
    // The game keeps its counters in Encrypt* values: what is stored comes back, through arithmetic too.
    public class EncryptTests
    {
        [Fact]
        public void EncryptLongGivesBackWhatWasStoredThroughArithmetic()
        {
            EncryptLong gold = new EncryptLong(5000000000L);
            gold.Value = gold.Value + 7;
            EncryptLong sum = gold + new EncryptLong(3);
            Assert.Equal(5000000010L, (long)sum);
            Assert.True(sum > gold);
            Assert.Equal(1, EncryptLong.Compare(sum, gold));
        }
    }
}
