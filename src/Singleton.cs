/*
 * Generic singleton base for MonoBehaviours. Instance lazily finds an existing T in the scene, or
 * creates a new GameObject holding one, and Awake keeps the first instance while destroying the
 * GameObject of any later duplicate. When dontDestroy is set, the kept instance is unparented and
 * survives scene loads.
 */
using _UnityCS;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    #region Members

    [SerializeField]
    private bool dontDestroy;

    private static T m_instance;

    #endregion
    #region Properties

    public static T Instance
    {
        get
        {
            // Unity's overloaded == treats a destroyed object as null, so a destroyed instance
            // triggers a fresh lookup.
            if (m_instance == null)
            {
                m_instance = FindObjectOfType<T>();

                if (m_instance == null)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    m_instance = obj.AddComponent<T>();
                }
            }

            return m_instance;
        }
    }

    #endregion
    #region Unity Methods

    /// <summary>
    /// Subclasses that override Awake must call base.Awake so that registration and duplicate
    /// removal still happen.
    /// </summary>
    public virtual void Awake()
    {
        if (m_instance == null || m_instance == this)
        {
            m_instance = this as T;

            if (dontDestroy)
            {
                // DontDestroyOnLoad applies only to root objects, so the object is unparented
                // first.
                transform.parent = null;
                DontDestroyOnLoad(this.gameObject);
            }
        }
        else
        {
            // Destroys the whole duplicate GameObject, including any other components on it.
            Destroy(gameObject);
        }
    }
    #endregion
}
