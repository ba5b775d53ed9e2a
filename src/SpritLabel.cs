/*
 * Shows a string in which #number# tokens become inline icon sprites. SetText runs CheckStrIcon,
 * which swaps each token for a two-character "$$" placeholder, records where it sits and readies
 * one sprite per token; CheckSize then wraps the text with line breaks at LineSize. SetIcon walks
 * the wrapped lines, moves each sprite to its placeholder and widens the placeholder into blank
 * space. When no token resolves, the raw string goes to DescLabel and StrLabel is cleared.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class SpritLabel : MonoBehaviour {


    public UISprite Icon;
    public UILabel StrLabel;

    public UILabel DescLabel;
    public float LineSize;

    /// <summary>
    /// Sprites are kept across calls and reused in order; IconIndexList holds, per icon, the
    /// placeholder's character position in the unwrapped text.
    /// </summary>
    private List<UISprite> IconList = new List<UISprite>();
    private List<int> IconIndexList = new List<int>();
    private string nullstr = "$$";
    /// <summary>
    /// 设置文本
    /// </summary>
    public void SetText(string str)
    {
        // Cleared here because CheckStrIcon only appends to it.
        IconIndexList.Clear();
        string newStr = CheckStrIcon(str);
        StrLabel.text = newStr;
        SetIcon(newStr);
        if (IconIndexList.Count == 0)
        {
            DescLabel.text = str;
            StrLabel.text = string.Empty;
        }
        else
        {
            DescLabel.text = string.Empty;
        }
    }

    private string CheckSize(string str)
    {

        StringBuilder builder = new StringBuilder();
        StringBuilder nowLineSb = new StringBuilder();
        int max = str.Length;
        for (int i = 0; i < max; i++)
        {
            nowLineSb.Append(str[i]);
            builder.Append(str[i]);
            // The character that reaches LineSize stays on its line and the break follows it; e.g.
            // with LineSize 100, if "abcd" measures 102 the output so far is "abcd\n" and
            // measuring restarts from empty.
            if (StrLabel.GetSizeX(nowLineSb.ToString()) >= LineSize)
            {
                builder.Append("\n");
                nowLineSb.Remove(0, nowLineSb.Length);
            }
        }
        return builder.ToString();
    }


    private string CheckStrIcon(string str)
    {
        int i;
        if (IconList != null)
        {
            for (i = 0; i < IconList.Count; i++)
            {
                // Hides every sprite from the last call; the ones needed again are shown by
                // SetIcon.
                IconList[i].gameObject.SetActive(false);
            }
        }
        string NewStr = str;
        int indexStartIf = 0;
        int indexEndIf = 0;
        bool bispic = false;

        int index = 0;
        int hasindex = 0;

        while (hasindex < NewStr.Length && NewStr.IndexOf("#", hasindex) != -1)
        {
            // Searching from the start finds the next token, since earlier tokens have already
            // been replaced by "$$".
            indexStartIf = NewStr.IndexOf("#");
			indexEndIf = NewStr.IndexOf("#",indexStartIf + 1);
            
            if (indexEndIf == -1)
            {
                break;
            }
            hasindex = indexEndIf + 1;
            string deststr = NewStr.Substring(indexStartIf, indexEndIf - indexStartIf + 1);
            int iconindex = 0;
            // Parsing stops at the first token that is unterminated, not an integer, or has no
            // icon name; the text from there on is left unchanged.
            if (!int.TryParse(deststr.Replace("#", string.Empty), out iconindex))
            {
                break;
            }
            string iconName = UnitySingleton<DataManager>.Instance.GetIconName(iconindex);
            if (iconName.Equals(string.Empty))
            {
                break;
            }
            // The position is taken in the string with earlier tokens already shortened, e.g.
            // "a#5#b#7#" records 1 and then 4, because the second search runs on "a$$b#7#".
            IconIndexList.Add(indexStartIf);
            
            string frontstrSub = NewStr.Substring(0, indexEndIf + 1);
            frontstrSub = frontstrSub.Replace(deststr, nullstr);
            NewStr = NewStr.Remove(0, indexEndIf + 1);
            NewStr = NewStr.Insert(0, frontstrSub);
            bispic = true;
            // Reuses an existing sprite while any remain, otherwise clones the Icon template under
            // this object.
            if (IconList.Count != 0 && index < IconList.Count)
            {
                IconList[index].spriteName = iconName;
                index++;
            }
            else
            {
                UISprite addicon = GameObject.Instantiate(Icon) as UISprite;
                addicon.spriteName = iconName;
                addicon.transform.parent = this.transform;
                addicon.transform.localScale = Icon.transform.localScale;
                IconList.Add(addicon);
                index++;
            }
        }
        if (bispic == false)
        {
            return CheckSize(str);
        }
        else
        {
            return CheckSize(NewStr);
        }
    }

    private void SetIcon(string str)
    {
        if (IconList.Count == 0) return;
        // Splitting on the line breaks drops them, so the summed line lengths in fronindex stay
        // aligned with the positions in IconIndexList, which were recorded before wrapping.
        str = str.Replace("\n", "^");
        string[] strs = str.Split('^');

        Vector3 localpos = Icon.transform.localPosition;

        int IconsIndex = 0;
        int fronindex = 0;

        StrLabel.text = string.Empty;
        for (int i = 0; i < strs.Length; i++)
        {
            // fronindex counts the characters on earlier lines; a placeholder belongs to line i
            // while its position minus fronindex falls inside that line.
            while (IconsIndex < IconIndexList.Count && (IconIndexList[IconsIndex] - fronindex) < strs[i].Length)
            {

                // x is the label's x plus the width of the line text before the placeholder plus
                // half the icon's x scale; y steps down one label-scale unit per line, offset by
                // 10.
                localpos.x = StrLabel.transform.localPosition.x + StrLabel.GetSizeX(strs[i].Substring(0, IconIndexList[IconsIndex] - fronindex)) + Icon.transform.localScale.x / 2;

                localpos.y = StrLabel.transform.localPosition.y - i * StrLabel.transform.localScale.y - 10;
                
                IconList[IconsIndex].gameObject.SetActive(true);
                IconList[IconsIndex].transform.localPosition = localpos;
                if ((IconIndexList[IconsIndex] - fronindex) < strs[i].Length)
                {
                    if ((IconIndexList[IconsIndex] - fronindex + 1) < strs[i].Length)
                    {
                        // The two-char placeholder becomes six spaces to leave room for the icon,
                        // so later positions shift by 4.
                        strs[i] = strs[i].Remove(IconIndexList[IconsIndex] - fronindex, 2);
                        strs[i] = strs[i].Insert((IconIndexList[IconsIndex] - fronindex), "      ");

                        for (int j = IconsIndex + 1; j < IconIndexList.Count; j++)
                        {
                            IconIndexList[j] += 4;
                        }
                    }
                    else
                    {
                        // Here the placeholder's first "$" ends the line and the second starts the
                        // next line, so one character is removed from each and later positions
                        // move back by 2.
                        if ((i + 1) < strs.Length)
                        {
                            strs[i] = strs[i].Remove(IconIndexList[IconsIndex] - fronindex, 1);
                            strs[i + 1] = strs[i + 1].Remove(0, 1);

                            for (int j = IconsIndex + 1; j < IconIndexList.Count; j++)
                            {
                                IconIndexList[j] -= 2;
                            }
                        }
                    }
                }
                else
                {
                    if ((i + 1) < strs.Length && strs[i + 1].Length >= 2)
                    {
                        if (strs[i + 1][0] == '$' && strs[i + 1][1] == '$')
                        {
                            if (strs[i + 1].Length > 2)
                            {
                                strs[i + 1] = strs[i + 1].Substring(2, (strs[i + 1].Length - 2));
                            }
                            else
                            {
                                strs[i + 1] = string.Empty;
                            }
                            for (int j = IconsIndex + 1; j < IconIndexList.Count; j++)
                            {
                                IconIndexList[j] -= 2;
                            }
                        }
                    }
                }
                IconsIndex++;
            }
            fronindex += strs[i].Length;
            StrLabel.text += strs[i] + "\n";
        }
        // Removes any "$" still in the text, including placeholder characters that were not
        // widened.
        StrLabel.text = StrLabel.text.Replace("$", string.Empty);
        // Sprites past the last one placed stay hidden.
        for (int i = IconsIndex; i < IconList.Count; i++)
        {
            IconList[i].gameObject.SetActive(false);
        }
    }
}
