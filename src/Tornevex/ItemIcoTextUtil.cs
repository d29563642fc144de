/*
 * Shows an item in a slot: UpdateComp looks up the assigned item's details, then sets the slot's
 * label and icon from them.
 */
using cs;
using UnityEngine;
using XLua;

namespace Tornevex
{
    public class ItemIcoTextUtil : MonoBehaviour
    {
        public ItemInfo itemInfo;

        public void Start()
        {
        }


        public void UpdateComp()
        {
            if (itemInfo != null)
            {
                var itemDetailInfo = ItemUtils.GetItemDetailInfo(itemInfo);
                // The name and count are joined by a literal X, so name A with count 5 reads
                // "AX5".
                var desc = itemDetailInfo.name + "X" + itemDetailInfo.countDesc;
                UIPanel.SetTextValue(this.gameObject, "Text_Num", desc);
                UIPanel.SetImage(this.gameObject, "Img_Ico", itemDetailInfo.ico);
            }
        }
    }
}
