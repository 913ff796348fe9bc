using UnityEngine;
/// <summary>
/// This Singleton as MonoBehaviour class as base class that can use for user interface module
/// </summary>
public class Obj_Singleton <T>  : MonoBehaviour where T:MonoBehaviour  {
	/// <summary>
	/// Static fields of a generic class exist once per closed type, so every T has its own instance
	/// and its own quitting flag.
	/// </summary>
	static T _instance;
	static bool applicationIsQuitting = false;
	public static T Instance {
		get{  
			if (applicationIsQuitting)
			{
				return null;
			}
			
			
			// Unity's overloaded equality reads a destroyed component as null, so a destroyed
			// instance is looked up again or recreated. The object created here is not kept across
			// scene loads.
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof (T)) as T;
				if(_instance == null ) {
					_instance = new GameObject().AddComponent<T>();
					_instance.gameObject.name=typeof(T).Name;
				}
			}
			return _instance;
	
		}
	}
	
	
	public static bool HasInstance { get { return !IsDestroyed; } }
	
	
	// true if this object has been destroyed. Possibly due to scene switching so
	// could get recreated
	public static bool IsDestroyed {
		get {
			if (_instance == null) {
				return true;
			}
			return false;
		}
	}

    protected virtual void OnDestroy()
    {
        _instance = null;
    }

    protected virtual void OnApplicationQuit()
    {
        _instance = null;
        applicationIsQuitting = true;
    }
}
