/*
 * Lazily finds and caches the scene component of type T for static access.
 */
using UnityEngine;
public class Singleton<T> : MonoBehaviour where T:MonoBehaviour {
    private static T instance;

    #region 实例化方法
    public static T Instance {

        get {
            if (instance == null) {
                // Returns null when no such component exists, so the search repeats on the next
                // access.
                instance = (T)FindObjectOfType(typeof(T));
            }
            return instance;
        }
 
    }
    #endregion
}
