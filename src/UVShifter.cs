/*
 * Scrolls the material's main texture offset each frame by speed divided by 100 per second.
 */
using UnityEngine;

public class UVShifter : MonoBehaviour {
    public Vector2 speed = Vector2.right;
    
    void Update () {
        Vector2 uvOffset = renderer.material.mainTextureOffset;
        uvOffset += speed * Time.deltaTime / 100;

        renderer.material.mainTextureOffset = uvOffset;
    }
}
