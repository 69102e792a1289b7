/*
 * Limits clicks on a UI Image to its visible pixels: the canvas raycaster calls
 * IsRaycastLocationValid for each hit candidate, and the method samples the sprite texture's alpha
 * under the pointer. Start caches the Image and logs an error if the texture is missing or cannot
 * be read, because sampling needs CPU-readable pixels.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter
{    
    protected Image _image;

    public void Start()
    {
        _image = GetComponent<Image>();

        Texture2D tex = _image.sprite.texture;

        bool readError = false;

        if (tex != null)
        {
            try
            {
                // Reading every pixel only tests access: a texture without read access throws
                // UnityException here, so the problem is reported once at startup.
                tex.GetPixels32();
            }
            catch (UnityException e)
            {
                Debug.LogError(e.Message);
                readError = true;
            }
        }
        else
        {
            readError = true;
        }

        if (readError)
        {
            Debug.LogError("This script need an Image with a readbale Texture2D to work.");
        }
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        Vector2 point;
        // The local point is measured from the pivot, so adding the pivot to its ratio over the
        // size maps it into 0..1.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_image.rectTransform, sp, eventCamera, out point);
        Rect rectBounds = _image.rectTransform.rect;
        Vector2 normalized = new Vector2(_image.rectTransform.pivot.x + point.x / rectBounds.width, _image.rectTransform.pivot.y + point.y / rectBounds.height);

        Rect spriteRect = _image.sprite.rect;
        // Example: pivot 0.5, width 200, local x 50 gives 0.75; a sprite rect at x 100 and 64 wide
        // then gives texture pixel 148.
        Vector2 texPoint = new Vector2(spriteRect.x + normalized.x * spriteRect.width, spriteRect.y + normalized.y * spriteRect.height);

        // Pixel coordinates become 0..1 UVs, so pixel 148 in a 256-wide texture becomes about
        // 0.578.
        texPoint.x /= _image.sprite.texture.width;
        texPoint.y /= _image.sprite.texture.height;

        float thresh = 0.1f;
        // A hit counts only where alpha exceeds 0.1.
        return _image.sprite.texture.GetPixelBilinear(texPoint.x, texPoint.y).a > thresh;
    }
}
