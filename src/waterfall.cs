/*
 * Scrolls the main texture of the object's material vertically, adding 0.033 times scrollSpeed to
 * the offset on every fixed step.
 */
using System;
using UnityEngine;
[Serializable]
public class waterfall : MonoBehaviour
{
    public float scrollSpeed;
    private float offset;
    public waterfall()
    {
        this.scrollSpeed = 1f;
    }
    public virtual void FixedUpdate()
    {
        this.offset += 0.033f * this.scrollSpeed;
        // The offset wraps only once it goes past 1, so a value of exactly 1.0 is kept.
        if (!(this.offset <= 1f))
        {
            this.offset -= 1f;
        }
        base.renderer.material.mainTextureOffset = new Vector2(0f, this.offset);
    }
    public virtual void Main()
    {
    }
}
