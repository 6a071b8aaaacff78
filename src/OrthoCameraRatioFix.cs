/*
 * Scales the orthographic size so a view set up for a 0.625 aspect fits other screens. For
 * example, at a 0.5 aspect a size of 10 becomes 12.5, capped by maxSize when useMaxSize is set.
 */
using UnityEngine;

[System.Serializable]
public class OrthoCameraRatioFix : MonoBehaviour
{
    public bool useMaxSize;
    public float maxSize;

    public virtual void Awake()
    {
        float baseAspect = 0.625f;

        float currentAspect = camera.aspect;

        float baseOrthoSize = camera.orthographicSize;

        float aspectFactor = baseAspect / currentAspect;

        camera.orthographicSize = (useMaxSize) ? Mathf.Min(aspectFactor * baseOrthoSize, maxSize) : aspectFactor * baseOrthoSize;
    }
}
