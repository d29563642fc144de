namespace Tornevex
{
    public static class GameString
    {
        /// <summary>
        /// 取数字number(0-9)在图片字体中的富文本
        /// </summary>
        public static string GetString(SpecialStringNumberEvent type, int number)
        {
            return "<sprite=" + ((int)type + number) + ">";
        }
    }
}
