using UnityEngine;

/// <summary>
/// Scene singleton. Instance is the one in the scene, else a new GameObject named after the type.
/// Setup keeps it across scene loads.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}

	protected void Awake()
	{
		instance = (T)this;
	}

	public void Setup()
	{
		DontDestroyOnLoad(base.gameObject);
	}
}
