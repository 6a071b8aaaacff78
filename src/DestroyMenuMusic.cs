/*
 * On scene start, looks up one object tagged MenuMusic and destroys it if one is found.
 */
using UnityEngine;

[System.Serializable]
public class DestroyMenuMusic : MonoBehaviour {
    public virtual void Start () {
        GameObject menuMusic = GameObject.FindWithTag("MenuMusic");
        if (menuMusic != null)
        {
            Destroy(menuMusic);
        }
    }
    public virtual void Main () {}
}
