using UnityEngine;

/// <summary>
/// Script Name: SingletonGame.cs
/// Script Function:
///     Instance finds the T in the scene, else makes one on a new GameObject.
/// </summary>
namespace Rooster
{
    public class SingletonGame<T> : MonoBehaviour where T : MonoBehaviour, new()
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
    }
}
