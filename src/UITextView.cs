/*
 * A text element over a TextMesh. Setting text stores the raw string in stringID and shows it
 * after passing it through the optional TextProcessor chain. Awake sends the serialized stringID
 * through the same path.
 */
using UnityEngine;

public class UITextView : UIElement
{
    private TextMesh uiTextMesh;
    public string stringID;

    public TextProcessor textProcessor;

    public TextMesh textMesh
    {
        get
        {
            return uiTextMesh != null ?
                uiTextMesh :
                uiTextMesh = gameObject.GetComponent<TextMesh>();
        }
    }

    public string text
    {
        get
        {
            return stringID;
        }
        set
        {
            stringID = value;
            // The getter returns the raw string, so it can differ from what the mesh shows.
            textMesh.text = textProcessor == null ? value : textProcessor.ProcessText(this, value);
        }
    }

    private void Awake()
    {
        text = stringID;
    }
}
