/// <summary>
/// Reports whether NGUI's UICamera has an object under the pointer.
/// </summary>
public class TalmenixController
{
	//触摸点是否在NGUI控件上
	public static bool IsPointerOverUIObject ()
	{
		return UICamera.hoveredObject != null;
	}
}
