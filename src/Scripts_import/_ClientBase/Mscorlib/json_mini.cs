public class jsonMiniHelp : Singleton<jsonMiniHelp>
{
}
