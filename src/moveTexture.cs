/*
 * Scrolls the main texture offset by scrollSpeedx and scrollSpeedy units per second of game time;
 * a speed of 0.5 gives an offset of 5 after ten seconds.
 */
using UnityEngine;

public class moveTexture : MonoBehaviour
{
    public float scrollSpeedx;
    public float scrollSpeedy;

    private Renderer rend;

    void Start() {
        rend = GetComponent<Renderer>();
    }

    void Update() {
        float offsetx = Time.time * scrollSpeedx;
        float offsety = Time.time * scrollSpeedy;

        rend.material.SetTextureOffset("_MainTex", new Vector2(offsetx, offsety));
    }
}
