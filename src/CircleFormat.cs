/*
 * Lays text out around a circle. Each translated, upper-cased character is cloned from the shared
 * UITextDictionary as a glyph view, parented here and placed radius units up. It is then rotated
 * around this object by a running angle, so the glyphs follow one another from the start angle.
 * Run is called on Awake and called again by UITextDictionary when that wakes, because Run returns
 * early until the dictionary exists.
 */
using UnityEngine;
using System.Linq;

public class CircleFormat : MonoBehaviour
{
    public string text;
    public float radius;
    public float angle;
    public bool inverse;
    public float scaleFactor = 1.0f;

    void Awake()
    {
        Run();
    }

    public void Run()
    {
        if (UITextDictionary.current == null)
        {
            return;
        }
        char[] chars = Localization.current.Translate(text).ToUpper().ToCharArray();
        if (inverse)
        {
            System.Array.Reverse(chars);
        }
        float runningAngle = angle;
        float prevAngle = 0;
        foreach (char ch in chars)
        {
            // GetElement returns a clone, so every character gets its own glyph object and the
            // template stays untouched.
            UIView ui = (UIView)UITextDictionary.current.GetElement(ch.ToString());
            ui.size *= scaleFactor;
            ui.transform.parent = transform;
            ui.transform.localPosition = Vector3.up * radius;
            if (inverse)
            {
                ui.transform.Rotate(Vector3.forward, 180.0f);
            }
            runningAngle += prevAngle;
            // Half a glyph's width takes up atan(halfWidth / radius) degrees of the circle. Adding
            // the previous glyph's half-angle and then this one's spaces neighbouring centres by
            // their combined half-widths. Width 2 at radius 10 gives about 5.7 degrees per half.
            prevAngle = Mathf.Atan(ui.size.x / 2f / radius) / Mathf.PI * 180f;
            runningAngle += prevAngle;
            ui.transform.RotateAround(transform.position, -transform.forward, runningAngle);
        }
    }
}
