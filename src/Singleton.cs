using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
    private static T _instance;
    private static object _lock = new object();
    private static bool applicationIsQuitting = false;	
	public static T Instance {
		get{  
			if (applicationIsQuitting)
			{
			    return null;
			}
			
			lock(_lock)
			{
				if(_instance == null)
				{
					_instance = (T)FindObjectOfType(typeof(T));
					// If several T objects exist, the first one found is returned and nothing is
					// created.
					if ( FindObjectsOfType(typeof(T)).Length > 1 ) 
						return _instance;
					if(_instance == null ) {
						GameObject singleton = new GameObject();
						_instance = singleton.AddComponent<T>();
						singleton.name = (typeof(T).ToString());
						// Only a created instance survives scene loads. An instance found in a
						// scene is not marked.
						DontDestroyOnLoad(singleton);
					}
				}
				
				return _instance;
			}
		}				
    }

	public virtual void OnDestroy()
	{
	}

	// Quitting calls this before it destroys the objects, so none is made again while they go. An
	// instance destroyed in play, with its scene, is found or made again.
	protected virtual void OnApplicationQuit()
	{
		applicationIsQuitting = true;
	}
}
