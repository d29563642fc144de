/// <summary>
/// Empty class that inherits only Tornevex's Singleton base.
/// </summary>
public class jsonMiniHelp : Tornevex.Singleton<jsonMiniHelp>
{
}
