// Stand-in for the native plug-in's Singletone<T>: the one T, made on first use on an object of
// its own that survives scene loads.
using UnityEngine;

public class Singletone<T> where T : MonoBehaviour
{
	static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				Object.DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}
}
