/*
 * Lists the scene names; each member's text is passed to Application.LoadLevel.
 */
namespace Talmenix.Interfaces
{
	public enum SceneName
	{
		FlowerScene
	}
}
