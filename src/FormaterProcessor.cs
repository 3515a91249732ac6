/*
 * A text processor that word-wraps to a width counted in characters. FormatText goes through the
 * space-separated words. It splits a word at an embedded line break, and splits a word that is too
 * long to fit. The remainder goes back into the list as the next word, and a new line starts when
 * a word would overflow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FormaterProcessor : TextProcessor
{
    public float textWidth;

    protected override string Run(UITextView uitv, string text)
    {
        // The line width in characters is textWidth divided by the character size, rounded down.
        // For example, 10 / 0.5 gives 20 characters.
        return FormatText(text, Mathf.FloorToInt(textWidth / uitv.textMesh.characterSize));
    }

    private string FormatText(string text, int maxLettersWidth)
    {
        int lettersWidth = 0;
        string result = string.Empty;

        List<string> words = new List<string>(text.Split(' '));
        for(int wordIndex = 0; wordIndex < words.Count; ++wordIndex)
        {
            // A word that begins with a line break starts a new line, so the column count
            // restarts.
            if (words[wordIndex].IndexOf('\n') == 0)
            {
                lettersWidth = 0;
            }

            if (words[wordIndex].IndexOf('\n') > 0)
            {
                // The part from the line break onward becomes the next word, so when its turn
                // comes it starts with the break and resets the count.
                string word = words[wordIndex].Substring(words[wordIndex].IndexOf('\n'));
                if (wordIndex != words.Count - 1)
                    words.Insert(wordIndex + 1, word);
                else
                    words.Add(word);
                words[wordIndex] = words[wordIndex].Remove(words[wordIndex].IndexOf('\n'));
            }
            if (lettersWidth + words[wordIndex].Length > maxLettersWidth)
            {
                // The first word never gets a break in front of it, even when it alone would
                // overflow.
                if (wordIndex != 0)
                {
                    result += "\n";
                    lettersWidth = 0;
                }
            }
            if (words[wordIndex].Length > maxLettersWidth)
            {
                string word = words[wordIndex].Substring(maxLettersWidth - lettersWidth);
                if (wordIndex != words.Count - 1)
                    words.Insert(wordIndex + 1, word);
                else
                    words.Add(word);
                words[wordIndex] = words[wordIndex].Remove(maxLettersWidth - lettersWidth);
            }
            result += words[wordIndex] + " ";
            // Each word counts one extra column for its trailing space.
            lettersWidth += words[wordIndex].Length + 1;
        }

        return result;
    }
}
