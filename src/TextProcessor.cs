/*
 * Base for chainable text transforms. ProcessText applies this processor's Run and then passes the
 * result to the linked textProcessor, so a chain runs from front to back.
 */
using UnityEngine;

public abstract class TextProcessor : MonoBehaviour
{
    public TextProcessor textProcessor;

    protected abstract string Run(UITextView uitv, string text);

    public string ProcessText(UITextView uitv, string text)
    {
        return textProcessor == null ? Run(uitv, text) : textProcessor.ProcessText(uitv, Run(uitv, text));
    }
}
