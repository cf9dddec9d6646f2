/*
 * Lazy lookup: the first access finds a T in the scene and caches it; if none exists, it logs an
 * error, returns null and searches again on the next access.
 */
using UnityEngine;
 
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{

    private static T instance;
    public static T Instance
    {
        get{
            if (instance == null) {
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null) {
                    Debug.LogError(typeof(T) + "is nothing");
                }
            }
            return instance;
        }
    }


}
