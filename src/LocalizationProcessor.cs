/*
 * A text processor that translates through the current Localization, and passes the text through
 * unchanged when there is none.
 */
using UnityEngine;

public class LocalizationProcessor : TextProcessor
{
    protected override string Run(UITextView uitv, string text)
    {
        return Localization.current != null ? Localization.current.Translate(text) : text;
    }
}
