/*
 * Gives each MonoBehaviour type T one shared instance, found in the scene or created on first
 * access, and stops handing it out once an instance is destroyed or the application quits.
 */
using UnityEngine;
using UnionAssets.FLE;


public abstract class ISN_Singleton<T> : EventDispatcher  where T : UnityEngine.MonoBehaviour {
	private static T _instance;
    public static T instance
    {
        get
        {
            // Once set by OnDestroy or OnApplicationQuit, this returns null instead of creating a
            // fresh object during teardown.
            if (applicationIsQuitting)
            {
                return default(T);
            }
			
			if(_instance == null) {
				_instance = (T) FindObjectOfType(typeof(T));
				
				
                if (_instance == null)
				{
					_instance =  new GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;

                }

			}
			
			return _instance;
		}
	}

	
	public static bool HasInstance {
		get {
			return !IsDestroyed;
		}
	}
	
	
	public static bool IsDestroyed {
		get {
			
			// Checks only the cached field and does not search the scene.
			if(_instance == null)  {
				return true;
			} else {
				return false;
			}
		}
	}

    private static bool applicationIsQuitting = false;

	protected override void OnDestroy() {
		base.OnDestroy();
		_instance = null;
        applicationIsQuitting = true;
	}
	
	
	protected virtual void OnApplicationQuit() {
		_instance = null;
        applicationIsQuitting = true;
	}
	
}
