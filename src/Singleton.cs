using UnityEngine;

/// <summary>
/// The one instance of T: found in the scene, or made on a new GameObject when there is none, and
/// kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	public static T GetInstance () {
		if (instance == null) {
			instance = FindObjectOfType<T> ();
			if (instance == null) {
				instance = new GameObject (typeof(T).Name).AddComponent<T> ();
			}
			DontDestroyOnLoad (instance.gameObject);
		}
		return instance;
	}
}
