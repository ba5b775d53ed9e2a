// Stand-in for NGUI's UILabel (no NGUI here): holds its text and style; sizes are estimated
// from the character count, since there are no fonts.
using System;
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }

    string mText = "";
    public int fontSize = 16;
    public FontStyle fontStyle;
    public Effect effectStyle;
    public UIFont bitmapFont;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = Color.white;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// <summary>Printed width of the label's text in pixels (estimate, see GetSizeX(string)).</summary>
    public float GetSizeX() { return GetSizeX(mText); }

    /// <summary>
    /// Printed width of one line of STR in pixels, estimated without a font: a wide (CJK) character is
    /// fontSize wide, any other half of it; NGUI colour codes like [ff0000] and [-] take no room.
    /// </summary>
    public float GetSizeX(string str)
    {
        float w = 0f;
        string s = StripCodes(str ?? "");
        foreach (char c in s) w += c >= 0x2E80 ? fontSize : fontSize * 0.5f;
        return w;
    }

    /// <summary>Lines the text takes at the label's width: each line break starts one, and a line wider
    /// than the label wraps.</summary>
    public int GetLineCount()
    {
        int lines = 0;
        foreach (string line in mText.Split('\n'))
        {
            float w = GetSizeX(line);
            lines += width > 0 ? Math.Max(1, (int)Math.Ceiling(w / width)) : 1;
        }
        return lines;
    }

    /// <summary>STR without NGUI markup ([rrggbb], [-], [b], [url=...] ...), as it would print.</summary>
    internal static string StripCodes(string s)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '[')
            {
                int end = s.IndexOf(']', i);
                if (end > i)
                {
                    string code = s.Substring(i + 1, end - i - 1);
                    if (code == "-" || IsHexColor(code) || code == "b" || code == "/b" || code == "i" || code == "/i"
                        || code == "u" || code == "/u" || code == "s" || code == "/s" || code == "sub" || code == "/sub"
                        || code == "sup" || code == "/sup" || code == "/url" || code.StartsWith("url="))
                    { i = end; continue; }
                }
            }
            sb.Append(s[i]);
        }
        return sb.ToString();
    }

    static bool IsHexColor(string code)
    {
        if (code.Length != 6 && code.Length != 8) return false;
        foreach (char c in code) if (!Uri.IsHexDigit(c)) return false;
        return true;
    }
}
