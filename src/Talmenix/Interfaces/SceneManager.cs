/*
 * Keeps a lazily created single instance that loads a scene by the enum member's name. For
 * example, SceneName.FlowerScene loads "FlowerScene".
 */
using UnityEngine;

namespace Talmenix.Interfaces
{
	public class SceneManager
	{
		private static SceneManager instance;

		public static SceneManager Instance {
			get {
				if (instance == null) {
					instance = new SceneManager ();
				}
				return instance;
			}
		}

		public void LoadLoadingScene (SceneName scene)
		{
			Application.LoadLevel (scene.ToString ());
		}
	}
}
