/*
 * Static 2D helpers for the mouse's world position, the angle between two points, the collider
 * under the mouse and world-space text labels.
 */
using UnityEngine;

namespace LandaVel
{
public static class Utils
{
    public static Vector3 GetMousePosition2D()
    {
        // Uses the camera tagged MainCamera; z is zeroed below so the point lies in the z = 0
        // plane.
        Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        vector.z = 0f;
        return vector;
    }

    /// <summary>
    /// Example: from (0, 0) to (-1, 0) gives 180, and to (0, -1) gives -90.
    /// </summary>
    public static float CalculateAngle2D(Vector2 startVector, Vector2 targetVector)
    {
        // The result is in degrees, -180 to 180, measured from the +x axis.
        return Mathf.Atan2(targetVector.y - startVector.y, targetVector.x - startVector.x) * Mathf.Rad2Deg;
    }

    public static Collider2D MouseOverCollider(LayerMask _layerMask)
    {
        // Returns one collider at the mouse point on the masked layers, or null when none
        // overlaps.
        Collider2D mouseOverCollider = Physics2D.OverlapPoint(GetMousePosition2D(), _layerMask);
        if (mouseOverCollider != null)
        {
            return mouseOverCollider;
        }
        return null;
    }

    public static TextMesh CreateWorldText(string defaultText, float textSize, Vector3 position)
    {
        GameObject gameObject = new GameObject("WorldText", typeof(TextMesh));
        TextMesh textMesh = gameObject.GetComponent<TextMesh>();
        position.z = 0;
        gameObject.transform.position = position;
        textMesh.text = defaultText;
        textMesh.characterSize = textSize;
        textMesh.fontSize = 100;
        textMesh.anchor = TextAnchor.MiddleCenter;
        textMesh.alignment = TextAlignment.Center;
        return textMesh;
    }
}
}
