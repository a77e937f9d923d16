namespace Talmenix.Flowers
{
	//猫咪
	public class MiaoMiaoScriptController : Singleton<MiaoMiaoScriptController>
	{
	}
}
