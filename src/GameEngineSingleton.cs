using UnityEngine;

// base class of the framework's services: one instance, kept across scene loads; the one in the
// scene if there is one, else the prefab named by [Prefab] from Resources, else a new object
public class GameEngineSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					instance = CreateInstance();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public static void Initialize()
	{
		T initialized = Instance;
	}

	private static T CreateInstance()
	{
		PrefabAttribute prefabAttribute = (PrefabAttribute)System.Attribute.GetCustomAttribute(typeof(T), typeof(PrefabAttribute));
		if (prefabAttribute != null)
		{
			GameObject prefab = Resources.Load<GameObject>(string.IsNullOrEmpty(prefabAttribute.name) ? typeof(T).Name : prefabAttribute.name);
			if (prefab != null)
			{
				return Instantiate(prefab).GetComponent<T>();
			}
		}
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}
}
