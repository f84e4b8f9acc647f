using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Singleton.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : class
{
	/// <summary>
	/// The _instance.
	/// </summary>
	protected static T _instance;

	/// <summary>
	/// Initializes a new instance of the <see cref="Singleton`1"/> class.
	/// </summary>
	public Singleton()
	{
		// The last constructed instance becomes the shared one. Unity may also run constructors
		// outside play mode.
		_instance = this as T;
	}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static T Instance
	{
		get
		{
			// A missing instance is created lazily as a component on the lasting
			// "-SingletonManager" object.
			if (_instance == null)
			{
				_instance = SingletonManager.gameObject.AddComponent(typeof(T)) as T;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Instantiate this instance.
	/// </summary>
	public static void Instantiate()
	{
		_instance = Instance;
	}

	/// <summary>
	/// Executes the after coroutine.
	/// </summary>
	/// <param name="coroutine">Coroutine.</param>
	/// <param name="action">Action.</param>
	public void ExecuteAfterCoroutine(IEnumerator coroutine, Action action)
	{
		StartCoroutine(ExecuteAfterCoroutineActual(coroutine, action));
	}

	/// <summary>
	/// Executes the after coroutine actual.
	/// </summary>
	/// <returns>The after coroutine actual.</returns>
	/// <param name="coroutine">Coroutine.</param>
	/// <param name="action">Action.</param>
	public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, Action action)
	{
		// Runs the action only after the given coroutine ends; if this object is disabled or
		// destroyed first, the action never runs.
		yield return StartCoroutine(coroutine);
		action();
	}



}



/// <summary>
/// Singleton manager.
/// </summary>
public class SingletonManager
{
	/// <summary>
	/// The _game object.
	/// </summary>
	private static GameObject _gameObject = null;

	/// <summary>
	/// Gets the game object.
	/// </summary>
	/// <value>The game object.</value>
	public static GameObject gameObject
	{
		get
		{
			// Created once and kept across scene loads, so singletons added to it survive scene
			// changes.
			if (_gameObject == null)
			{
				_gameObject = new GameObject("-SingletonManager");
				UnityEngine.Object.DontDestroyOnLoad(_gameObject);
			}
			return _gameObject;
		}
	}
}
