/*
 * Pops up floating text labels, such as signed damage numbers, under this GameObject and animates
 * them with curves that can be edited. Add either merges a number into a recent label with the
 * same sign, or gets an Entry from Create, which reuses a pooled one or builds a new label. Update
 * drives each entry's scale, drift and alpha from Time.realtimeSinceStartup, using curve end times
 * cached in Start, and passes expired entries to Delete, which pools them. Active entries stay
 * sorted by when their movement begins, and Update relies on that order to stack centred labels
 * upward.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// HUD text example -- pops up damage numbers.
/// </summary>

[AddComponentMenu("NGUI/Examples/HUD Text")]
public class HUDText : MonoBehaviour
{
    /// <summary>
    /// Font used by the labels.
    /// </summary>

    public UIFont font;

    /// <summary>
    /// Font style.
    /// </summary>

    public UILabel.Effect effect;
    /// <summary>
    /// Times of the last keyframe of the offset, alpha and scale curves, cached in Start; Update
    /// removes an entry once its lifetime passes the largest of the three.
    /// </summary>
    private float offsetEnd;
    private float alphaEnd;
    private float scalesEnd;


    /// <summary>
    /// Vertical drift over time.
    /// </summary>

    public AnimationCurve offsetCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0f, 0f), new Keyframe(3f, 40f) });
    /// <summary>
    /// Horizontal drift over time, evaluated against the same lifetime as offsetCurve; only the
    /// four corner show types use it, and the two left corners mirror it.
    /// </summary>
    public AnimationCurve offsetXCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0f, 0f), new Keyframe(3f, 40f) });
    /// <summary>
    /// Alpha (transparency) over time.
    /// </summary>

    public AnimationCurve alphaCurve = new AnimationCurve(new Keyframe[] { new Keyframe(1f, 1f), new Keyframe(3f, 0f) });

    /// <summary>
    /// Scale over time.
    /// </summary>

    public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0f, 0f), new Keyframe(0.25f, 1f) });

    // Internal label information
    protected class Entry
    {
        public int type;
        /// <summary>
        /// Realtime at which the entry was created or recycled; scale is animated from here, while
        /// drift and fade wait for stay more seconds.
        /// </summary>
        public float time;
        public float stay;
        public float offset;
        /// <summary>
        /// Accumulated numeric value, or 0 for text entries, which keeps text from ever being
        /// merged with numbers.
        /// </summary>
        public float val;
        public UILabel label;
        public ShowHUDType showType;
        /// <summary>
        /// Random position picked in Add for the corner show types; Update adds it to the animated
        /// offsets.
        /// </summary>
        public float offsetX, offsetXRandom, offsetYRandom;
        /// <summary>
        /// Time at which the movement begins.
        /// </summary>

        public float movementStart { get { return time + stay; } }
    }

    // Active and inactive entries
    List<Entry> mList = new List<Entry>();
    /// <summary>
    /// Pool of hidden entries that Create reuses last-in first-out instead of making new labels.
    /// </summary>
    List<Entry> mUnused = new List<Entry>();

    /// <summary>
    /// Widget depth given to labels as they are created or recycled, set through Init.
    /// </summary>
    int labDeep;
    /// <summary>
    /// Only used to give each newly created label a distinct name.
    /// </summary>
    int counter;

    /// <summary>
    /// Entries already on screen keep their old depth until they are recycled.
    /// </summary>
    public void Init(int labDeep)
    {
        this.labDeep = labDeep;
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Cache some information.
    /// </summary>

    void Start()
    {

        Keyframe[] offsetFrames = offsetCurve.keys;
        Keyframe[] alphaFrames = alphaCurve.keys;
        Keyframe[] scaleFrames = scaleCurve.keys;

        // Each curve must have at least one key, or reading the last key fails.
        offsetEnd = offsetFrames[offsetFrames.Length - 1].time;
        alphaEnd = alphaFrames[alphaFrames.Length - 1].time;
        scalesEnd = scaleFrames[scaleFrames.Length - 1].time;
    }

    /// <summary>
    /// Comparison function called when comparing two HUD text entries.
    /// </summary>

    static int Comparison(Entry a, Entry b)
    {
        // Sorts by ascending movementStart, so entries whose movement begins latest end up at the
        // end of mList.
        if (a.movementStart < b.movementStart) return -1;
        if (a.movementStart > b.movementStart) return 1;
        return 0;
    }

    /// <summary>
    /// Gets a value indicating whether this instance is visible.
    /// </summary>
    public bool isVisible { get { return mList.Count > 0; } }

    /// <summary>
    /// Creates a new HUD entry.
    /// </summary>

    Entry Create()
    {
        // Try to find an unused entry first
        if (mUnused.Count > 0)
        {
            // Taking from the end of the pool means removal needs no shifting.
            Entry ent = mUnused[mUnused.Count - 1];
            mUnused.RemoveAt(mUnused.Count - 1);
            ent.time = Time.realtimeSinceStartup;
            ent.label.depth = labDeep;
            NGUITools.SetActive(ent.label.gameObject, true);
            // Stay, value, colour and text keep their old values here; Add overwrites them right
            // after.
            ent.offset = 0f;
            mList.Add(ent);
            ent.label.depth = labDeep;
            return ent;
        }

        // Create a new entry
        Entry en = new Entry();
        en.time = Time.realtimeSinceStartup;
        en.label = NGUITools.AddWidget<UILabel>(gameObject);
        en.label.name = counter.ToString();
        en.label.effectStyle = effect;
        en.label.bitmapFont = font;
        en.label.cachedTransform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        en.label.transform.localScale = new Vector3(20,20,1);
        mList.Add(en);
        counter++;
        return en;
    }

    /// <summary>
    /// Removes the specified entry.
    /// </summary>

    void Delete(Entry ent)
    {
        // The label is only deactivated, not destroyed, so Create can reuse it.
        mList.Remove(ent);
        mUnused.Add(ent);
        NGUITools.SetActive(ent.label.gameObject, false);
    }

    public void Add(object obj, Color c, float stayDuration)
    {
        Add(obj, c, stayDuration, ShowHUDType.CENTER);
    }

    /// <summary>
    /// Adds a new floating text entry.
    /// </summary>
    public void Add(object obj, Color c, float stayDuration, ShowHUDType showPos)
    {
        // Nothing is queued while the component is disabled.
        if (!enabled) return;

        float time = Time.realtimeSinceStartup;

        bool isValue = false;
        float val = 0f;
        // Only float and int count as numbers; anything else, including other numeric types, is
        // shown through ToString.
        if (obj is float)
        {
            isValue = true;
            val = (float)obj;
        }
        else if (obj is int)
        {
            isValue = true;
            val = (int)obj;
        }
        Entry ent;
        // Search for an existing entry first
        if (isValue)
        {
            // A numeric zero produces no label.
            if (val == 0)
                return;
            // Walks back from the latest movement start and skips entries created more than a
            // second ago; each remaining entry is moved to showPos, with its position and
            // horizontal drift reset, before its sign is checked.
            for (int i = mList.Count; i > 0; )
            {
                ent = mList[--i];
                if (ent.time + 1 < time)
                    continue;

                ent.showType = showPos;
                ent.label.transform.localPosition = Vector3.zero;
                ent.offsetX = 0f;
                if (ent.val != 0f)
                {
                    // Values with the same sign add into the existing label, so -30 then -20
                    // within a second shows -50, and +30 then +15 shows +45; mixed signs fall
                    // through to a new entry.
                    if (ent.val < 0 && val < 0) // Merge negative values
                    {
                        ent.val += val;
                        ent.label.text = Mathf.RoundToInt(ent.val).ToString();
                        return;
                    }
                    else if (ent.val > 0 && val > 0) // Merge positive values
                    {
                        ent.val += val;
                        ent.label.text = "+" + Mathf.RoundToInt(ent.val);
                        return;
                    }
                }
            }
        }

        // Create a new entry
        ent = Create();
        ent.stay = stayDuration;
        ent.label.color = c;
        ent.val = val;
        ent.showType = showPos;

        // Random.Range on ints excludes its maximum, so TOPRIGHT gets X in -2000..999 and Y in
        // 0..2999; CENTER and TALK set no random offset because Update ignores it for them.
        switch (ent.showType)
        {
            case ShowHUDType.TOPLEFT:
                ent.offsetXRandom = Random.Range(-1500, 0);
                ent.offsetYRandom = Random.Range(0, 500);
                break;
            case ShowHUDType.TOPRIGHT:
                ent.offsetXRandom = Random.Range(0, 3000) - 2000;
                ent.offsetYRandom = Random.Range(0, 3000);
                break;
            case ShowHUDType.BOTTOMLEFT:
                ent.offsetXRandom = Random.Range(-3000, -1500);
                ent.offsetYRandom = Random.Range(-5000, -3000);
                break;
            case ShowHUDType.BOTTOMRIGHT:
                ent.offsetXRandom = Random.Range(0, 5000);
                ent.offsetYRandom = Random.Range(-5000, 0);
                break;
        }

        ent.offsetX = 0f;
        ent.label.transform.localPosition = Vector3.zero;

        if (isValue)
        {
            
            // Positive numbers get an explicit plus sign; negative ones already carry a minus.
            ent.label.text = (val < 0) ? Mathf.RoundToInt(ent.val).ToString() : "+" + Mathf.RoundToInt(ent.val);
        }
        else
        {
            ent.label.text = obj.ToString();
        }

        ent.label.depth = labDeep;
        if (showPos == ShowHUDType.TALK)
            ent.label.fontSize = 22;
        // Re-sorting keeps the stacking order in Update consistent with the new entry's movement
        // start.
        mList.Sort(Comparison);
    }

    /// <summary>
    /// Hide all labels when this script gets disabled.
    /// </summary>

    void OnDisable()
    {
        // Runs backwards so RemoveAt does not skip entries; entries whose label was destroyed
        // leave the list, and the rest stay hidden until Update enables them again.
        for (int i = mList.Count; i > 0; )
        {
            Entry ent = mList[--i];

            if (ent.label != null)
            {
                ent.label.enabled = false;
            }
            else
            {
                mList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Keep track of entries and move them.
    /// </summary>

    void Update()
    {
        float time = Time.realtimeSinceStartup;
        // With the default curves this is max(0.25, 3, 3) = 3, so an entry vanishes stay + 3
        // seconds after it was created.
        float end = Mathf.Max(scalesEnd, Mathf.Max(offsetEnd, alphaEnd));

        // Delete all finished entries
        for (int i = mList.Count; i > 0; )
        {
            Entry ent = mList[--i];
            float lifetime = time - ent.movementStart;
            ent.offset = offsetCurve.Evaluate(lifetime);
            ent.offsetX = offsetXCurve.Evaluate(lifetime);
            ent.label.alpha = alphaCurve.Evaluate(lifetime);
            // Scale runs on time since creation rather than lifetime, so labels pop in at once
            // even while waiting out stay; the curve value is multiplied by 20 to match the scale
            // set in Create and kept above zero.
            float s = scaleCurve.Evaluate(time - ent.time) * 20;
            
            if (s < 0.001f)
                s = 0.001f;
            ent.label.cachedTransform.localScale = new Vector3(s, s, s);

            // Delete removes from mList, which does no harm here because the loop runs backwards.
            if (lifetime > end)
                Delete(ent);
            else
                ent.label.enabled = true;
        }
        float tempOffset = 0;

        // Second pass, from the latest movement start to the earliest; tempOffset only grows, so
        // an older label never sits below a newer one that has drifted further.
        for (int i = mList.Count; i > 0; )
        {
            Entry ent = mList[--i];
            tempOffset = Mathf.Max(tempOffset, ent.offset);
            switch (ent.showType)
            {
                case ShowHUDType.TOPLEFT:
                    ent.label.cachedTransform.localPosition = new Vector3(-ent.offsetX + ent.offsetXRandom, tempOffset + ent.offsetYRandom, 0);
                    break;
                case ShowHUDType.TOPRIGHT:
                    ent.label.cachedTransform.localPosition = new Vector3(ent.offsetX + ent.offsetXRandom, tempOffset + ent.offsetYRandom, 0);
                    break;
                case ShowHUDType.BOTTOMLEFT:
                    ent.label.cachedTransform.localPosition = new Vector3(-ent.offsetX + ent.offsetXRandom, -tempOffset + ent.offsetYRandom, 0);
                    break;
                case ShowHUDType.BOTTOMRIGHT:
                    ent.label.cachedTransform.localPosition = new Vector3(ent.offsetX + ent.offsetXRandom, -tempOffset + ent.offsetYRandom, 0);
                    break;
                case ShowHUDType.CENTER:
                case ShowHUDType.TALK:
                    ent.label.cachedTransform.localPosition = new Vector3(0, tempOffset - 50, 0);
                    // Each centred label pushes the next older one up by seven eighths of its
                    // scale, so a scale of 20 gives Mathf.Round(17.5) = 18 units.
                    tempOffset += Mathf.Round(ent.label.cachedTransform.localScale.y / 8 * 7);
                    break;
            }

        }
    }

    public void ClearAll()
    {
        // Hides the labels first, then moves every entry into the pool and deactivates it.
        OnDisable();
        for (int i = mList.Count; i > 0; )
            Delete(mList[--i]);
    }
}
