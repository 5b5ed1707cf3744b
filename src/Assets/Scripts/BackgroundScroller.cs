/*
 * Scrolls this object's material texture sideways at a steady rate, shifting its offset each
 * frame.
 */
using UnityEngine;

// ReSharper disable InconsistentNaming
// ReSharper disable once CheckNamespace

public class BackgroundScroller : MonoBehaviour
{
    [SerializeField] private float backgroundScrollSpeed = 0.01f;
    private Material myMaterial;

    private Vector2 offSet;

    private void Start()
    {
        myMaterial = GetComponent<Renderer>().material;
        offSet = new Vector2(backgroundScrollSpeed, 0f);
    }

    private void Update()
    {
        // Multiplying by deltaTime makes the speed per second rather than per frame, so at 0.01
        // the offset grows 0.01 each second.
        myMaterial.mainTextureOffset += offSet * Time.deltaTime;
    }
}
