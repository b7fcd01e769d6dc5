/*
 * Scrolls two texture layers of the object's material vertically at independent speeds, advancing
 * both offsets on every fixed-update step.
 */
using System;
using UnityEngine;
[Serializable]
public class sea : MonoBehaviour
{
    public float scrollSpeed1;
    public float scrollSpeed2;
    private float offset1;
    private float offset2;
    public sea()
    {
        this.scrollSpeed1 = 1f;
        this.scrollSpeed2 = 1f;
    }
    public virtual void FixedUpdate()
    {
        // Each step adds 0.033 times the speed. With speed 1, an offset of 0.99 becomes 1.023 and
        // then wraps to 0.023.
        this.offset1 += 0.033f * this.scrollSpeed1;
        if (!(this.offset1 <= 1f))
        {
            this.offset1 -= 1f;
        }
        this.offset2 += 0.033f * this.scrollSpeed2;
        if (!(this.offset2 <= 1f))
        {
            this.offset2 -= 1f;
        }
        base.renderer.material.mainTextureOffset = new Vector2(0f, this.offset1);
        // Only the second offset drives the _Detail texture property.
        base.renderer.material.SetTextureOffset("_Detail", new Vector2(0f, this.offset2));
    }
    public virtual void Main()
    {
    }
}
