/*
 * Holds display fields for one item, with placeholder name and description texts and empty strings
 * for the rest until they are filled.
 */
using XLua;

namespace Tornevex
{
    [Hotfix]
    public class ItemDetailInfo
    {
        public cs.EM_ItemType type;
        public int id;
        public string name;
        public string ico;
        public string icon;
        public string count;
        public string countDesc;
        public string desc;

        public ItemDetailInfo()
        {
            name = "unknown item.name";
            ico = string.Empty;
            icon = string.Empty;
            count = string.Empty;
            countDesc = string.Empty;
            desc = "unknown item.desc";
        }

        /// <summary>
        /// Null or empty count gives 0. Any other text goes through Convert.ToInt32, which throws
        /// on non-numeric or out-of-range text.
        /// </summary>
        public int iCount
        {
            get
            {
                return string.IsNullOrEmpty(count) ? 0 : System.Convert.ToInt32(count);
            }
        }
    }
}
