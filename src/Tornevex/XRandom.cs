namespace Tornevex
{
    /// <summary>
    /// 可指定种子的随机数(48位线性同余,与服务器的java.util.Random一致),保证PVP战斗回放结果相同
    /// </summary>
    public class XRandom
    {
        private const long MULTIPLIER = 0x5DEECE66DL;
        private const long ADDEND = 0xBL;
        private const long MASK = (1L << 48) - 1;

        private long seed;

        public XRandom(long seed)
        {
            this.seed = (seed ^ MULTIPLIER) & MASK;
        }

        private int next(int bits)
        {
            seed = (seed * MULTIPLIER + ADDEND) & MASK;
            return (int)((ulong)seed >> (48 - bits));
        }

        /// <summary>
        /// 返回[0, bound)之间的整数
        /// </summary>
        public int nextInt(int bound)
        {
            if (bound <= 0)
                throw new System.ArgumentException("bound must be positive");

            if ((bound & -bound) == bound)
                return (int)((bound * (long)next(31)) >> 31);

            int bits, val;
            do
            {
                bits = next(31);
                val = bits % bound;
            } while (bits - val + (bound - 1) < 0);
            return val;
        }
    }
}
