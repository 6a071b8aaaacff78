/*
 * Marks this game object to survive scene loads, starting from its first Start.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroy : MonoBehaviour {
    public virtual void Start () {
        DontDestroyOnLoad(gameObject);
    }
    public virtual void Main () {}
}
