/*
 * Scrolls the texture on this object's mesh material every frame at uvAnimationRate units per
 * second, and resets the horizontal offset to zero once it reaches 1.
 */
using UnityEngine;

public class animacijaMaterijala : MonoBehaviour
{
    private MeshRenderer MeshRenderer;

    private Material mat;
    public Vector2 uvAnimationRate = new Vector2(1f, 1f);
    private Vector2 uvOffset = Vector2.zero;

    private void Start()
    {
        this.MeshRenderer = base.gameObject.GetComponent<MeshRenderer>();
        this.mat = this.MeshRenderer.material;
    }

    private void Update()
    {
        if (this.mat != null)
        {
            // Only x wraps, and it is checked before adding, so x can exceed 1 for one frame; y is
            // never reset.
            if (this.uvOffset.x >= 1f)
            {
                this.uvOffset.x = 0f;
            }
            this.uvOffset += this.uvAnimationRate * Time.deltaTime;
            this.mat.mainTextureOffset = this.uvOffset;
        }
    }
}
