/*
 * Scrolls the shared material's main texture vertically while keeping its x offset, and restores
 * the saved offset when disabled.
 */
using UnityEngine;

public class OffsetScroller : MonoBehaviour
{
    public float scrollSpeed;

    private Vector2 savedOffset;

    void Start ()
    {
        savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
    }
    
    void Update ()
    {
        // Mathf.Repeat wraps the value into [0,1). For example, speed 0.25 at 6 s gives 1.5, which
        // wraps to 0.5.
        float y = Mathf.Repeat (Time.time * scrollSpeed, 1);
        Vector2 offset = new Vector2 (savedOffset.x, y);
        
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", offset);
    }
    
    void OnDisable ()
    {
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
    }
}
