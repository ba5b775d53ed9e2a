/*
 * Gathers the game client's shared helpers in one singleton. These are time arithmetic against the
 * server clock held by GameApp, and parsers that turn delimited configuration text into reward,
 * quest, activity-window and dictionary structures. There are also UTF-8, UTF-32 and UTF-16
 * converters, bit and hash helpers, and coroutines that load textures, effects and models through
 * AssetManager and PoolManager. Activity windows flow from MaRegOpenCloseTime and MaZZ, which
 * build ActivityOpenCloseTime entries from bracketed text, into CompareDataTime,
 * CompareRefOpenTime and ShowActivityTime, which test or render them against GetUTCTimeNow. Shared
 * static state covers the log delegates (no-op MyLog by default), the stopwatch table, the message
 * counters gated by testtime, the cached device id and the lazily built weekday table. Methods
 * returning IEnumerator do nothing until a caller runs them with StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using UnityEngine;
using com.game;

/// <summary>
/// Derives from MySingleton&lt;Helper&gt;. Most members are static and need no instance. The
/// instance members hold the eight direction vectors for Turn45Vec and reach the private helpers
/// such as GetDayWeekAtDay, backSameday and changenum.
/// </summary>
public class Helper : MySingleton<Helper>
{
    /// <summary>
    /// Tolerance for EqualDouble and GreaterThan. The difference is cast to float before it is
    /// compared with this bound, so precision finer than float's is not used.
    /// </summary>
    private const double DOUBLE_DELTA = 1e-06;

    /// <summary>
    /// Money kinds of a wanted reward (WantedMoneyItem shows 2 as diamonds, anything else as gold).
    /// </summary>
    public enum MoneyType
    {
        GameMoney = 1,
        Dimond = 2
    }

    /// <summary>
    /// Flags of SetLastTimeShow: TYPE_TIME_DATE (2) drops the hours while they are zero.
    /// </summary>
    public enum TIME_FORMAT
    {
        TYPE_TIME_DATE = 2
    }

    /// <summary>
    /// The four delegate shapes mirror the four MyLog overloads, so each public log field below can
    /// be pointed at any method with the same signature.
    /// </summary>
    public delegate void LogContextDelegate(object message, UnityEngine.Object context);

    public delegate void LogDelegate(object message);

    public delegate void LogExceptionContextDelegate(Exception exception, UnityEngine.Object context);

    public delegate void LogExceptionDelegate(Exception exception);

    /// <summary>
    /// Weekday-name table for GetDayWeekAtDay. It is null until the first call builds it, and is
    /// then reused for the life of the process.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, int> lo;

    /// <summary>
    /// Every log field starts out bound to a MyLog overload whose body is empty, so nothing is
    /// written until other code assigns a different target. LogError is the field this class calls
    /// on bad input.
    /// </summary>
    public static Helper.LogContextDelegate LogContext = new Helper.LogContextDelegate(Helper.MyLog);

    public static Helper.LogContextDelegate LogErrorContext = new Helper.LogContextDelegate(Helper.MyLog);

    public static Helper.LogContextDelegate LogWarningContext = new Helper.LogContextDelegate(Helper.MyLog);

    public static Helper.LogExceptionContextDelegate LogExceptionContext = new Helper.LogExceptionContextDelegate(Helper.MyLog);

    public static Helper.LogDelegate Log = new Helper.LogDelegate(Helper.MyLog);

    public static Helper.LogDelegate LogError = new Helper.LogDelegate(Helper.MyLog);

    public static Helper.LogDelegate LogWarning = new Helper.LogDelegate(Helper.MyLog);

    public static Helper.LogExceptionDelegate LogException = new Helper.LogExceptionDelegate(Helper.MyLog);

    private UnityEngine.Vector3[] vector3list = new UnityEngine.Vector3[8];

    /// <summary>
    /// Eight horizontal (y = 0) compass directions read only by Turn45Vec. The diagonal ones have
    /// length √2 rather than 1, and the "f" suffix marks the negative-z counterparts of Dir45,
    /// Dir90 and Dir135.
    /// </summary>
    private UnityEngine.Vector3 Dir0 = new UnityEngine.Vector3(1f, 0f, 0f);

    private UnityEngine.Vector3 Dir45 = new UnityEngine.Vector3(1f, 0f, 1f);

    private UnityEngine.Vector3 Dir90 = new UnityEngine.Vector3(0f, 0f, 1f);

    private UnityEngine.Vector3 Dir135 = new UnityEngine.Vector3(-1f, 0f, 1f);

    private UnityEngine.Vector3 Dir180 = new UnityEngine.Vector3(-1f, 0f, 0f);

    private UnityEngine.Vector3 Dir45f = new UnityEngine.Vector3(1f, 0f, -1f);

    private UnityEngine.Vector3 Dir90f = new UnityEngine.Vector3(0f, 0f, -1f);

    private UnityEngine.Vector3 Dir135f = new UnityEngine.Vector3(-1f, 0f, -1f);

    /// <summary>
    /// Stopwatch start points in DateTime ticks, keyed by a caller-chosen index. SetNowTime writes
    /// them and GetIntervalTime reads them.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, long> times = new System.Collections.Generic.Dictionary<int, long>();

    /// <summary>
    /// Call counters for AddGetMsgs(cmd, para), keyed "cmd,para". Nothing in this class ever clears
    /// them.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, long> GetMsgsTotal = new System.Collections.Generic.Dictionary<string, long>();

    /// <summary>
    /// Same keys as GetMsgsTotal, but incremented only while testtime is on and cleared by
    /// SetTimeMsgTest, so it counts just the current measuring period.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, long> GetMsgsTime = new System.Collections.Generic.Dictionary<string, long>();

    /// <summary>
    /// Call counters for the three-argument AddGetMsgs, keyed "cmd,para,type". Nothing in this
    /// class ever clears them.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, long> GetMsgsDetails = new System.Collections.Generic.Dictionary<string, long>();

    /// <summary>
    /// Timed counterpart of GetMsgsDetails: incremented only while testtime is on and cleared by
    /// SetTimeMsgTest.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, long> GetMsgsDetailsTime = new System.Collections.Generic.Dictionary<string, long>();

    /// <summary>
    /// Turns on the second, resettable set of counters. It changes only through SetTimeMsgTest.
    /// </summary>
    private static bool testtime = false;

    /// <summary>
    /// Cache behind DeviceID. An empty value means not yet resolved, so if both sources return
    /// empty the lookup is repeated on every read.
    /// </summary>
    private static string deviceId = string.Empty;

    /// <summary>
    /// Rotates bits left: bits shifted out at the top reappear at the bottom, e.g. ROL(0x80000001,
    /// 1) = 0x00000003. C# masks uint shift counts to five bits, so n = 0 or 32 yields opr
    /// unchanged.
    /// </summary>
    public static uint ROL(uint opr, int n)
    {
        return opr << n | opr >> 32 - n;
    }

    /// <summary>
    /// Mirror of ROL, rotating right: ROR(0x00000003, 1) = 0x80000001. ROR(ROL(v, n), n) gives back
    /// v for any n.
    /// </summary>
    public static uint ROR(uint opr, int n)
    {
        return opr >> n | opr << 32 - n;
    }

    /// <summary>
    /// Milliseconds since local midnight. 01:02:03.004 gives (3600 + 120 + 3) × 1000 + 4 =
    /// 3,723,004. The maximum, just under 86,400,000, fits easily in uint.
    /// </summary>
    public static uint GetNowTimeUInt32()
    {
        DateTime now = DateTime.Now;
        return (uint)(((now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second) * 1000) + DateTime.Now.Millisecond);
    }

    /// <summary>
    /// Weights each character code by its 1-based position and keeps the sum modulo 256. "ab" gives
    /// 97×1 + 98×2 = 293, which becomes 37. An empty string gives 0.
    /// </summary>
    public static int ComputeHashValue(string str)
    {
        int num = 0;
        int num2 = 0;
        int num3 = 1;
        while (num2 < str.Length)
        {
            num += (int)str[num2] * num3;
            num2++;
            num3++;
        }
        return num % 256;
    }

    /// <summary>
    /// Maps a string to a port from 7000 to 7255 through ComputeHashValue, so "ab" gives 7037.
    /// Equal strings always give the same port.
    /// </summary>
    public static int GetPort(string strPort)
    {
        return Helper.ComputeHashValue(strPort) + 7000;
    }

    /// <summary>
    /// Turns a comma-separated list of layer names into one bit per layer. Names on layers 0 and 4
    /// give 1 | 16 = 17. Spaces next to commas stay part of the name.
    /// </summary>
    public static int GetLayerMask(string layer)
    {
        int result = 0;
        string[] array = layer.Split(new char[]
        {
            ','
        });
        for (int i = 0; i < array.Length; i++)
        {
            // LayerMask.NameToLayer returns -1 for an unknown name, and -1 & 31 is 31, so an
            // unknown name sets bit 31.
            result |= 1 << (LayerMask.NameToLayer(array[i]) & 31);
        }
        return result;
    }

    /// <summary>
    /// Rounds half up via Floor(d + 0.5): 2.5 gives 3, 2.49 gives 2 and -2.5 gives -2.
    /// </summary>
    public static int DoubleToInt(double d)
    {
        int result = 0;
        result = (int)System.Math.Floor(d + 0.5);
        return result;
    }

    /// <summary>
    /// Flag 3 matches no special case below, so this overload always produces three fields.
    /// </summary>
    public string SetLastTimeShow(long lastTime)
    {
        return SetLastTimeShow(lastTime, 3);
    }

    /// <summary>
    /// Splits a second count into hours, minutes and seconds with two-digit padding: 3725 gives 1
    /// h, 2 min, 5 s and so "01:02:05". Hours of 100 or more print in full.
    /// </summary>
    public string SetLastTimeShow(long lastTime, int flag)
    {
        if (lastTime < 0L)
        {
            lastTime = 0L;
        }
        // Negative input has already been clamped to 0, so all three parts are non-negative and
        // the minutes and seconds stay within 0..59.
        long num = lastTime / 3600L;
        long num2 = (lastTime - 3600L * num) / 60L;
        long num3 = lastTime - num * 3600L - num2 * 60L;
        // Only flag 2 (TIME_FORMAT.TYPE_TIME_DATE) drops the hour field, and only while it is
        // zero: 125 seconds gives "02:05".
        if (num <= 0L && flag == 2)
        {
            return string.Format("{0:00}:{1:00}", num2, num3);
        }
        return string.Format("{0:00}:{1:00}:{2:00}", num, num2, num3);
    }

    public int ActiveOpenTime(ActivityData info)
    {
        int result = 0;
        return result;
    }

    /// <summary>
    /// Returns true when the server-adjusted time from GetUTCTimeNow falls inside any window, or
    /// when the list is empty. Each OpenTime and CloseTime field is a value or -1 for "any". Open
    /// fields are walked Year, Month, Week, Day, Hour, Min: a wildcard or equal field hands over to
    /// the next field, while an open field strictly earlier than now marks the window as started at
    /// once.
    /// </summary>
    public bool CompareDataTime(List<ActivityOpenCloseTime> actiOCTimeDatas)
    {
        bool flag = false;
        bool flag2 = false;
        DateTime uTCTimeNow = Helper.GetUTCTimeNow();
        // An empty list places no restriction, so the activity counts as open. MaRegOpenCloseTime
        // yields an empty list for "-1".
        if (actiOCTimeDatas.Count == 0)
        {
            return true;
        }
        for (int i = 0; i < actiOCTimeDatas.Count; i++)
        {
            // Both flags are reset for each window, so one window's partial result never leaks
            // into the next.
            flag = false;
            flag2 = false;
            if (actiOCTimeDatas[i].OpenTime.Year == -1 || (long)actiOCTimeDatas[i].OpenTime.Year == (long)((ulong)((uint)uTCTimeNow.Year)))
            {
                if (actiOCTimeDatas[i].OpenTime.Month == -1 || (long)actiOCTimeDatas[i].OpenTime.Month == (long)((ulong)((uint)uTCTimeNow.Month)))
                {
                    // Week is compared in GetDayWeekAtDay numbering (Monday 1 … Sunday 7). It has
                    // no earlier/later branch, so a weekday mismatch leaves this window closed.
                    if (actiOCTimeDatas[i].OpenTime.Week == -1 || (long)actiOCTimeDatas[i].OpenTime.Week == (long)((ulong)((uint)this.GetDayWeekAtDay(uTCTimeNow.DayOfWeek.ToString()))))
                    {
                        if (actiOCTimeDatas[i].OpenTime.Day == -1 || (long)actiOCTimeDatas[i].OpenTime.Day == (long)((ulong)((uint)uTCTimeNow.Day)))
                        {
                            if (actiOCTimeDatas[i].OpenTime.Hour == -1 || (long)actiOCTimeDatas[i].OpenTime.Hour == (long)((ulong)((uint)uTCTimeNow.Hour)))
                            {
                                // In the matching hour the open minute must already have been
                                // reached: an opening at 20:30 counts from 20:30 onward.
                                if (actiOCTimeDatas[i].OpenTime.Min == -1 || actiOCTimeDatas[i].OpenTime.Min <= uTCTimeNow.Minute)
                                {
                                    flag = true;
                                }
                            }
                            else if ((long)actiOCTimeDatas[i].OpenTime.Hour < (long)((ulong)((uint)uTCTimeNow.Hour)))
                            {
                                flag = true;
                            }
                        }
                        else if ((long)actiOCTimeDatas[i].OpenTime.Day < (long)((ulong)((uint)uTCTimeNow.Day)))
                        {
                            flag = true;
                        }
                    }
                }
                else if ((long)actiOCTimeDatas[i].OpenTime.Month < (long)((ulong)((uint)uTCTimeNow.Month)))
                {
                    flag = true;
                }
            }
            else if ((long)actiOCTimeDatas[i].OpenTime.Year < (long)((ulong)((uint)uTCTimeNow.Year)))
            {
                flag = true;
            }
            // The close side mirrors the open side with the comparisons reversed (a close field
            // later than now means still open) and has no Week step. A same-day window 20:00–21:30
            // passes from 20:00 through 21:59, because only the hour is compared to close at 21
            // and the minute check uses >=.
            if (flag)
            {
                if (actiOCTimeDatas[i].CloseTime.Year == -1 || (long)actiOCTimeDatas[i].CloseTime.Year == (long)((ulong)((uint)uTCTimeNow.Year)))
                {
                    if (actiOCTimeDatas[i].CloseTime.Month == -1 || (long)actiOCTimeDatas[i].CloseTime.Month == (long)((ulong)((uint)uTCTimeNow.Month)))
                    {
                        if (actiOCTimeDatas[i].CloseTime.Day == -1 || (long)actiOCTimeDatas[i].CloseTime.Day == (long)((ulong)((uint)uTCTimeNow.Day)))
                        {
                            if (actiOCTimeDatas[i].CloseTime.Hour == -1 || (long)actiOCTimeDatas[i].CloseTime.Hour == (long)((ulong)((uint)uTCTimeNow.Hour)))
                            {
                                if (actiOCTimeDatas[i].CloseTime.Min == -1 || actiOCTimeDatas[i].CloseTime.Min >= uTCTimeNow.Minute)
                                {
                                    flag2 = true;
                                    // The first window that is open on both sides ends the search
                                    // with true.
                                    return flag && flag2;
                                }
                            }
                            else if ((long)actiOCTimeDatas[i].CloseTime.Hour > (long)((ulong)((uint)uTCTimeNow.Hour)))
                            {
                                flag2 = true;
                                return flag && flag2;
                            }
                        }
                        else if ((long)actiOCTimeDatas[i].CloseTime.Day > (long)((ulong)((uint)uTCTimeNow.Day)))
                        {
                            flag2 = true;
                            return flag && flag2;
                        }
                    }
                    else if ((long)actiOCTimeDatas[i].CloseTime.Month > (long)((ulong)((uint)uTCTimeNow.Month)))
                    {
                        flag2 = true;
                        return flag && flag2;
                    }
                }
                else if ((long)actiOCTimeDatas[i].CloseTime.Year > (long)((ulong)((uint)uTCTimeNow.Year)))
                {
                    flag2 = true;
                    return flag && flag2;
                }
            }
        }
        // flag2 turns true only just before a return, so reaching this line always yields false.
        return flag && flag2;
    }

    /// <summary>
    /// Returns 0 if any window is open now. Otherwise it returns the seconds until the soonest next
    /// opening, considering only windows whose Year and Month are both -1. It returns 0 when no
    /// window qualifies. Candidates are collected into list, sorted ascending, and the first one is
    /// returned.
    /// </summary>
    public int CompareRefOpenTime(List<ActivityOpenCloseTime> actiOCTimeDatas)
    {
        DateTime uTCTimeNow = Helper.GetUTCTimeNow();
        List<int> list = new List<int>();
        // The early 0 means the activity is running. A caller cannot tell it apart from the 0 that
        // means no upcoming opening was found.
        if (this.CompareDataTime(actiOCTimeDatas))
        {
            return 0;
        }
        for (int i = 0; i < actiOCTimeDatas.Count; i++)
        {
            if (actiOCTimeDatas[i].OpenTime.Year == -1)
            {
                if (actiOCTimeDatas[i].OpenTime.Month == -1)
                {
                    // The weekday matches or is "any", so the opening is later today, or, when the
                    // day-of-month differs, counted as tomorrow.
                    if (actiOCTimeDatas[i].OpenTime.Week == -1 || (long)actiOCTimeDatas[i].OpenTime.Week == (long)((ulong)((uint)this.GetDayWeekAtDay(uTCTimeNow.DayOfWeek.ToString()))))
                    {
                        if (actiOCTimeDatas[i].OpenTime.Day == -1 || (long)actiOCTimeDatas[i].OpenTime.Day == (long)((ulong)((uint)uTCTimeNow.Day)))
                        {
                            // Example: now 10:20:30, open at 12:05 → 2×3600 − 15×60 − 30 = 6270
                            // seconds. An opening hour earlier than the current hour on a matching
                            // day adds no candidate.
                            if ((long)actiOCTimeDatas[i].OpenTime.Hour > (long)((ulong)((uint)uTCTimeNow.Hour)))
                            {
                                int item = ((int)actiOCTimeDatas[i].OpenTime.Hour - uTCTimeNow.Hour) * 60 * 60 + ((int)actiOCTimeDatas[i].OpenTime.Min - uTCTimeNow.Minute) * 60 - uTCTimeNow.Second;
                                list.Add(item);
                            }
                            else if ((long)actiOCTimeDatas[i].OpenTime.Hour == (long)((ulong)((uint)uTCTimeNow.Hour)))
                            {
                                // In the same hour: if the minute is still ahead, the wait is
                                // under an hour; otherwise today's opening has passed and the next
                                // branch adds a full day.
                                if ((long)actiOCTimeDatas[i].OpenTime.Min >= (long)((ulong)((uint)uTCTimeNow.Minute)))
                                {
                                    int item2 = ((int)actiOCTimeDatas[i].OpenTime.Min - uTCTimeNow.Minute) * 60 - uTCTimeNow.Second;
                                    list.Add(item2);
                                }
                                else
                                {
                                    // Example: now 10:20:30, open 10:05 → 86400 − 900 − 30 = 85470
                                    // seconds, meaning the same time tomorrow.
                                    int item3 = 86400 + ((int)actiOCTimeDatas[i].OpenTime.Min - uTCTimeNow.Minute) * 60 - uTCTimeNow.Second;
                                    list.Add(item3);
                                }
                            }
                        }
                        else
                        {
                            // The day-of-month differs, so the opening is taken as tomorrow at the
                            // given hour and minute. Example: now 10:20:30, open 08:00 → 86400 −
                            // 7200 − 1200 − 30 = 77970.
                            int item4 = 86400 + ((int)actiOCTimeDatas[i].OpenTime.Hour - uTCTimeNow.Hour) * 60 * 60 + ((int)actiOCTimeDatas[i].OpenTime.Min - uTCTimeNow.Minute) * 60 - uTCTimeNow.Second;
                            list.Add(item4);
                        }
                    }
                    else if ((long)actiOCTimeDatas[i].OpenTime.Week > (long)((ulong)((uint)this.GetDayWeekAtDay(uTCTimeNow.DayOfWeek.ToString()))))
                    {
                        // The weekday is later this week: whole days ahead plus the time offset.
                        // Example: now Wednesday (3) 10:20:30, open Friday (5) 08:00 → 2×86400 −
                        // 7200 − 1200 − 30 = 164370.
                        int num = (int)actiOCTimeDatas[i].OpenTime.Week - this.GetDayWeekAtDay(uTCTimeNow.DayOfWeek.ToString());
                        int item5 = num * 24 * 60 * 60 + ((int)actiOCTimeDatas[i].OpenTime.Hour - uTCTimeNow.Hour) * 60 * 60 + ((int)actiOCTimeDatas[i].OpenTime.Min - uTCTimeNow.Minute) * 60 - uTCTimeNow.Second;
                        list.Add(item5);
                    }
                    else if ((long)actiOCTimeDatas[i].OpenTime.Week < (long)((ulong)((uint)this.GetDayWeekAtDay(uTCTimeNow.DayOfWeek.ToString()))))
                    {
                        // The weekday has already passed this week, so the count wraps to next
                        // week: 7 − today + target. Now Friday (5) and open Monday (1) gives 3
                        // days.
                        int num2 = 7 - this.GetDayWeekAtDay(uTCTimeNow.DayOfWeek.ToString()) + (int)actiOCTimeDatas[i].OpenTime.Week;
                        int item6 = num2 * 24 * 60 * 60 + ((int)actiOCTimeDatas[i].OpenTime.Hour - uTCTimeNow.Hour) * 60 * 60 + ((int)actiOCTimeDatas[i].OpenTime.Min - uTCTimeNow.Minute) * 60 - uTCTimeNow.Second;
                        list.Add(item6);
                    }
                }
                else if ((long)actiOCTimeDatas[i].OpenTime.Month > (long)((ulong)((uint)uTCTimeNow.Month)))
                {
                }
            }
        }
        // CompareList sorts ascending, so list[0] is the soonest opening.
        list.Sort(new Comparison<int>(this.CompareList));
        if (list.Count == 0)
        {
            return 0;
        }
        return list[0];
    }

    /// <summary>
    /// Turns an English DayOfWeek name, as DayOfWeek.ToString() produces, into Monday 1 … Sunday 7.
    /// Null or any other text gives 0. The table stores 0..6 and the switch adds one. The numbering
    /// differs from the DayOfWeek enum, where Sunday is 0.
    /// </summary>
    private int GetDayWeekAtDay(string week)
    {
        string key = week;
        if (key != null)
        {
            Dictionary<string, int> dictionary;
            // Builds the table once, on the first call, and keeps it in the static field lo.
            if ((dictionary = lo) == null)
            {
                dictionary = (lo = new Dictionary<string, int>(7)
                {
                    {
                        "Monday",
                        0
                    },
                    {
                        "Tuesday",
                        1
                    },
                    {
                        "Wednesday",
                        2
                    },
                    {
                        "Thursday",
                        3
                    },
                    {
                        "Friday",
                        4
                    },
                    {
                        "Saturday",
                        5
                    },
                    {
                        "Sunday",
                        6
                    }
                });
            }
            int num;
            if (dictionary.TryGetValue(key, out num))
            {
                switch (num)
                {
                    case 0:
                        return 1;
                    case 1:
                        return 2;
                    case 2:
                        return 3;
                    case 3:
                        return 4;
                    case 4:
                        return 5;
                    case 5:
                        return 6;
                    case 6:
                        return 7;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Ascending comparison for List.Sort that never returns 0. Equal values compare as 1, which
    /// only affects their order among themselves.
    /// </summary>
    private int CompareList(int l, int r)
    {
        if (l < r)
        {
            return -1;
        }
        return 1;
    }

    /// <summary>
    /// Maps 1..9 to "Icon_0121".."Icon_0129", 10 to "Icon_0120" and 0 to "Icon_0133": 7 gives 127
    /// and so "Icon_0127". Other numbers follow the same +120 rule, so 25 gives "Icon_0145".
    /// </summary>
    public string GetNumToString(int num)
    {
        if (num == 0)
        {
            return "Icon_0133";
        }
        if (num == 10)
        {
            num = 0;
        }
        int num2 = num + 120;
        return "Icon_0" + num2.ToString();
    }

    /// <summary>
    /// Seconds as fractional days: 129600 gives 1.5.
    /// </summary>
    public float GetTimeToDay(long LastTime)
    {
        return 1f * (float)LastTime / 86400f;
    }

    /// <summary>
    /// Seconds as fractional hours: 5400 gives 1.5.
    /// </summary>
    public float GetTimeToHour(long LastTime)
    {
        return 1f * (float)LastTime / 3600f;
    }

    /// <summary>
    /// Packs a command id into two bytes that GetBytesToInt reads back. Five-digit ids split into
    /// id / 100 and id % 100, so 12345 gives [123, 45]. Ids above 99999 split at 1000. The byte
    /// casts keep only the low eight bits of each part.
    /// </summary>
    public static byte[] GetIntToBytes(int cmdID)
    {
        byte[] array = new byte[2];
        if (cmdID > 99999)
        {
            array[0] = (byte)(cmdID / 1000);
            array[1] = (byte)(cmdID % 1000);
        }
        else if (cmdID > 9999)
        {
            array[0] = (byte)(cmdID / 100);
            array[1] = (byte)(cmdID % 100);
        }
        else
        {
            // Ids of 9999 or less are logged and return [0, 0].
            Helper.LogError.Invoke("取值出错");
        }
        return array;
    }

    /// <summary>
    /// Coroutine: it first waits for AssetManager.Down to fetch the texture, then reads it with
    /// GetResource and assigns it. A failure while reading or assigning goes to LogError, so the
    /// coroutine itself does not throw. Unlike SetTextureMakePixelPerfect, it makes no AssetManager
    /// release call afterwards.
    /// </summary>
    public static IEnumerator SetTexture(string textureName, UITexture uiTexture)
    {
        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(textureName, AssetType.Texture));
        try
        {
            UnityEngine.Texture mainTexture = (UnityEngine.Texture)UnitySingleton<AssetManager>.Instance.GetResource(textureName, AssetType.Texture);
            uiTexture.mainTexture = null;
            uiTexture.mainTexture = mainTexture;
        }
        catch (System.Exception e)
        {
            Helper.LogError.Invoke("获取texture出错:" + e);
        }
        yield break;
    }

    /// <summary>
    /// Runs the same download-and-assign sequence, then MakePixelPerfect resizes the widget to the
    /// texture. Errors go straight to Debug.LogError rather than through the Helper delegates.
    /// </summary>
    public static IEnumerator SetTextureMakePixelPerfect(string textureName, UITexture uiTexture)
    {
        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(textureName, AssetType.Texture));
        try
        {
            UnityEngine.Texture mainTexture = (UnityEngine.Texture)UnitySingleton<AssetManager>.Instance.GetResource(textureName, AssetType.Texture);
            uiTexture.mainTexture = null;
            uiTexture.mainTexture = mainTexture;
            uiTexture.MakePixelPerfect();
            mainTexture = null;
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogError("获取texture出错:" + e);
        }
        // AssetManager.Clear runs after the try block whether or not the assignment succeeded.
        UnitySingleton<AssetManager>.Instance.Clear(textureName, AssetType.Texture);
        yield break;
    }

    /// <summary>
    /// Reverses GetIntToBytes by testing the second byte. Above 99 it can only have come from a
    /// split at 1000, so the first byte is scaled by 1000; otherwise it is scaled by 100. [123, 45]
    /// gives 12345.
    /// </summary>
    public static int GetBytesToInt(byte cmd00, byte cmd01)
    {
        if (cmd01 > 99)
        {
            return (int)(cmd00 * 1000 + cmd01);
        }
        return (int)(cmd00 * 100 + cmd01);
    }

    /// <summary>
    /// Resolves a host name with Dns.GetHostByName and returns the first address as text.
    /// </summary>
    public static string WWWToIP(string str)
    {
        string result = string.Empty;
        try
        {
            IPHostEntry hostByName = Dns.GetHostByName(str);
            IPAddress[] addressList = hostByName.AddressList;
            result = addressList[0].ToString();
        }
        catch (System.Exception ex)
        {
            Helper.LogError.Invoke("域名解析错误:" + ex.Message);
            // On failure the exception message is returned in place of an address, so callers
            // cannot detect failure by an empty result. A host with no addresses throws inside the
            // try and also ends here.
            return ex.Message;
        }
        return result;
    }

    /// <summary>
    /// Copies each field of the stored LastSmallServer record into a protocol ServerInfo.
    /// ChangeServerToXml is the exact inverse, so any field added to one mapping must be added to
    /// both.
    /// </summary>
    public com.game.proto.ServerInfo ChangeXmlToServer(LastSmallServer serverXml)
    {
        return new com.game.proto.ServerInfo
        {
            id = serverXml.ServerID,
            zoneid = serverXml.ZoneID,
            ip = serverXml.IP,
            name = serverXml.ServerName,
            port = serverXml.Port,
            state = serverXml.State,
            version = serverXml.Version,
            web = serverXml.Web,
            zonename = serverXml.Zonename
        };
    }

    public LastSmallServer ChangeServerToXml(com.game.proto.ServerInfo server)
    {
        return new LastSmallServer
        {
            ServerID = server.id,
            ZoneID = server.zoneid,
            IP = server.ip,
            ServerName = server.name,
            Port = server.port,
            State = server.state,
            Version = server.version,
            Web = server.web,
            Zonename = server.zonename
        };
    }

    /// <summary>
    /// Maps three quest states to localized text through DataManager.GetString. Any other state
    /// gives an empty string.
    /// </summary>
    public string GetQuestStateStr(EQuestState state)
    {
        string result = string.Empty;
        EQuestState eQuestState = state;
        if (eQuestState != EQuestState.QUEST_STATE_CANDILIVER)
        {
            if (eQuestState != EQuestState.QUEST_STATE_DOING)
            {
                if (eQuestState == EQuestState.QUEST_STATE_NONE)
                {
                    result = UnitySingleton<DataManager>.Instance.GetString(700065);
                }
            }
            else
            {
                result = UnitySingleton<DataManager>.Instance.GetString(700064);
            }
        }
        else
        {
            result = UnitySingleton<DataManager>.Instance.GetString(700063);
        }
        return result;
    }

    /// <summary>
    /// Maps 0..11 to "xz00".."xz11" using two-digit padding from IntToString. 12 and above give an
    /// empty string.
    /// </summary>
    public string GetConstellationPic(byte npic)
    {
        string result = string.Empty;
        if (npic >= 0 && npic <= 11)
        {
            result = "xz" + Helper.IntToString((int)npic, 2);
        }
        return result;
    }

    /// <summary>
    /// Maps occupation codes to fixed head-icon sprite names. An occupation not listed gives an
    /// empty string.
    /// </summary>
    public string GetHeadIconByOcc(int occ)
    {
        string result = string.Empty;
        switch ((EOCCUPATION)occ)
        {
            case EOCCUPATION.OC_MADWARRIOR:
                result = "FR_chara1";
                break;
            case EOCCUPATION.OC_MAGE:
                result = "FR_chara2";
                break;
            case EOCCUPATION.OC_BERSERKER:
                result = "FR_chara3";
                break;
            case EOCCUPATION.OC_ASSASSIN:
                result = "FR_chara4";
                break;
            case EOCCUPATION.OC_SHAMAN:
                result = "FR_chara5";
                break;
        }
        return result;
    }

    /// <summary>
    /// Returns a uniform scale from 0.9 to 1.1, eased by SmoothStep over stature / 200. 0 gives
    /// 0.9, 100 gives 1.0, and 200 or more gives 1.1 because SmoothStep clamps t to 1.
    /// </summary>
    public UnityEngine.Vector3 GetStature(byte stature)
    {
        float num = UnityEngine.Mathf.SmoothStep(0.9f, 1.1f, (float)stature / 200f);
        return new UnityEngine.Vector3(num, num, num);
    }

    /// <summary>
    /// Camp n gives "Icon_00" + (16 + n), so camp 1 gives "Icon_0017". Camp 0 means none and gives
    /// an empty string. From camp 84 up the number has three digits, so the name grows longer.
    /// </summary>
    public string GetCampIcon(byte m_btCamp)
    {
        if (m_btCamp != 0)
        {
            return "Icon_00" + (16 + (int)m_btCamp).ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// Picks one field of the first SkillPointInfo record by occupation code 1..5; any other code
    /// returns 0. SkillPointInfo must hold at least one record.
    /// </summary>
    public int GetPlayerNormalSkillID(byte occ)
    {
        int result = 0;
        if (occ == 2)
        {
            result = UnitySingleton<DataManager>.Instance.SkillPointInfo[0].FS;
        }
        if (occ == 3)
        {
            result = UnitySingleton<DataManager>.Instance.SkillPointInfo[0].LS;
        }
        if (occ == 1)
        {
            result = UnitySingleton<DataManager>.Instance.SkillPointInfo[0].QS;
        }
        if (occ == 5)
        {
            result = UnitySingleton<DataManager>.Instance.SkillPointInfo[0].ZS;
        }
        if (occ == 4)
        {
            result = UnitySingleton<DataManager>.Instance.SkillPointInfo[0].SM;
        }
        return result;
    }

    /// <summary>
    /// showType 1..9 picks a pivot and a fixed local offset of ±160 horizontally and ±40
    /// vertically. Any other value behaves like 1: centered at the local origin.
    /// </summary>
    public static void SetLabPivot(UILabel lab, int showType)
    {
        switch (showType)
        {
            case 1:
                lab.pivot = UIWidget.Pivot.Center;
                lab.transform.localPosition = UnityEngine.Vector3.zero;
                break;
            case 2:
                lab.pivot = UIWidget.Pivot.TopLeft;
                lab.transform.localPosition = new UnityEngine.Vector3(-160f, 40f, 0f);
                break;
            case 3:
                lab.pivot = UIWidget.Pivot.Top;
                lab.transform.localPosition = new UnityEngine.Vector3(0f, 40f, 0f);
                break;
            case 4:
                lab.pivot = UIWidget.Pivot.TopRight;
                lab.transform.localPosition = new UnityEngine.Vector3(160f, 40f, 0f);
                break;
            case 5:
                lab.pivot = UIWidget.Pivot.Left;
                lab.transform.localPosition = new UnityEngine.Vector3(-160f, 0f, 0f);
                break;
            case 6:
                lab.pivot = UIWidget.Pivot.Right;
                lab.transform.localPosition = new UnityEngine.Vector3(160f, 40f, 0f);
                break;
            case 7:
                lab.pivot = UIWidget.Pivot.BottomLeft;
                lab.transform.localPosition = new UnityEngine.Vector3(-160f, -40f, 0f);
                break;
            case 8:
                lab.pivot = UIWidget.Pivot.Bottom;
                lab.transform.localPosition = new UnityEngine.Vector3(160f, -40f, 0f);
                break;
            case 9:
                lab.pivot = UIWidget.Pivot.BottomRight;
                lab.transform.localPosition = new UnityEngine.Vector3(0f, -40f, 0f);
                break;
            default:
                lab.pivot = UIWidget.Pivot.Center;
                lab.transform.localPosition = UnityEngine.Vector3.zero;
                break;
        }
    }

    /// <summary>
    /// Encrypts with DES using the provider's default CBC mode and PKCS7 padding, a key from the
    /// first eight characters of s (UTF-8) and the fixed 8-byte IV in array. It returns the
    /// ciphertext as Base64. DecryptDES must use the same key and IV to read it back.
    /// </summary>
    public static string EncryptDES(string encryptString)
    {
        byte[] array = new byte[]
        {
            18,
            52,
            86,
            120,
            144,
            171,
            205,
            239
        };
        string s = "CHANGEME";
        string result;
        try
        {
            // DES takes exactly 8 key bytes. A shorter s makes Substring throw, and the catch then
            // returns the input.
            byte[] key = Encoding.UTF8.GetBytes(s.Substring(0, 8));
            byte[] iv = array;
            byte[] bytes = Encoding.UTF8.GetBytes(encryptString);
            DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateEncryptor(key, iv), CryptoStreamMode.Write);
            cryptoStream.Write(bytes, 0, bytes.Length);
            // FlushFinalBlock writes the last padded block. Without it the output would miss its
            // tail and fail to decrypt.
            cryptoStream.FlushFinalBlock();
            result = Convert.ToBase64String(memoryStream.ToArray());
        }
        catch
        {
            // Any failure returns the plaintext unchanged, so a caller cannot tell a failed
            // encryption from its input.
            result = encryptString;
        }
        return result;
    }

    /// <summary>
    /// Reverses EncryptDES: Base64 decode, then DES decrypt with the same IV, then UTF-8 decode.
    /// Invalid Base64, a wrong key or bad padding all land in the catch, which returns the input
    /// string unchanged.
    /// </summary>
    public static string DecryptDES(string decryptString)
    {
        byte[] array = new byte[]
        {
            18,
            52,
            86,
            120,
            144,
            171,
            205,
            239
        };
        string s = "CHANGEME";
        string result;
        try
        {
            // The key is all of s here, not a Substring. CreateDecryptor accepts only 8 key bytes,
            // so any other length throws and is caught.
            byte[] key = Encoding.UTF8.GetBytes(s);
            byte[] iv = array;
            byte[] array2 = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateDecryptor(key, iv), CryptoStreamMode.Write);
            cryptoStream.Write(array2, 0, array2.Length);
            cryptoStream.FlushFinalBlock();
            result = Encoding.UTF8.GetString(memoryStream.ToArray());
        }
        catch
        {
            result = decryptString;
        }
        return result;
    }

    /// <summary>
    /// Extracts length bits starting at bit start, counted from the most significant bit. x = 180
    /// (1011 0100), start 2, length 3: shifting by 8 − 2 − 3 = 3 gives 22 (10110), and mask 7
    /// leaves 6 (110). start + length may not exceed 8.
    /// </summary>
    public byte GetByteByBit(byte x, int start, int length)
    {
        if (start < 0 || length < 0 || start + length > 8)
        {
            Helper.LogError.Invoke("GetByte error.");
            return 0;
        }
        byte b = 1;
        switch (length)
        {
            case 1:
                b = 1;
                break;
            case 2:
                b = 3;
                break;
            case 3:
                b = 7;
                break;
            case 4:
                b = 15;
                break;
            case 5:
                b = 31;
                break;
            case 6:
                b = 63;
                break;
            case 7:
                b = 127;
                break;
            case 8:
                b = byte.MaxValue;
                break;
            default:
                Helper.LogError.Invoke("GetByte error.");
                break;
        }
        // The shift moves the field's lowest bit to position 0, and the mask from the switch cuts
        // off everything above the field.
        return (byte)(b & (byte)(x >> 8 - start - length));
    }

    /// <summary>
    /// Writes val into the same MSB-based field. It clears the field with the inverted shifted
    /// mask, then ORs in val shifted into place. x = 255, val = 2, start 2, length 3: mask 7
    /// &lt;&lt; 3 = 56, 255 &amp; ~56 = 199, 2 &lt;&lt; 3 = 16, result 215 (1101 0111).
    /// </summary>
    public byte SetByteByBit(byte x, byte val, int start, int length)
    {
        if (start < 0 || length < 0 || start + length > 8 || val > 255)
        {
            Helper.LogError.Invoke("GetByte error.");
            return 0;
        }
        byte b = 1;
        switch (length)
        {
            case 1:
                b = 1;
                break;
            case 2:
                b = 3;
                break;
            case 3:
                b = 7;
                break;
            case 4:
                b = 15;
                break;
            case 5:
                b = 31;
                break;
            case 6:
                b = 63;
                break;
            case 7:
                b = 127;
                break;
            case 8:
                b = byte.MaxValue;
                break;
            default:
                Helper.LogError.Invoke("GetByte error.");
                break;
        }
        // val is shifted without masking to length bits, so any bits of val above the field land
        // in the bits next to it.
        return (byte)((~(b << 8 - start - length) & x) | (val << 8 - start - length));
    }

    /// <summary>
    /// Degrees to radians with float π: 180 gives 3.1415927.
    /// </summary>
    public static float GetRadianByEuler(float euler)
    {
        return euler * 3.1415927f / 180f;
    }

    /// <summary>
    /// Returns the angle of (x, z) from +x in radians, within [0, 2π), growing toward +z. (0, 1)
    /// gives π/2, (−1, 0) gives π, (0, −1) gives 3π/2 and (1, −1) gives 7π/4. A zero vector gives
    /// 0.
    /// </summary>
    public static float GetRadian(float x, float z)
    {
        // Vector3.Angle alone reports only 0..180°, so every case with z below zero (beyond the
        // 1e-6 tolerance) is reflected to 360° minus that angle.
        if ((Helper.GreaterThan(0.0, (double)x) && Helper.GreaterThan(0.0, (double)z)) || (Helper.GreaterThan((double)x, 0.0) && Helper.GreaterThan(0.0, (double)z)) || (Helper.GreaterThan(0.0, (double)z) && Helper.EqualDouble((double)x, 0.0)))
        {
            return (360f - UnityEngine.Vector3.Angle(new UnityEngine.Vector3(x, 0f, z), UnityEngine.Vector3.right)) * 3.1415927f / 180f;
        }
        return UnityEngine.Vector3.Angle(new UnityEngine.Vector3(x, 0f, z), UnityEngine.Vector3.right) * 3.1415927f / 180f;
    }

    /// <summary>
    /// Inverse of GetRadian. It wraps angles above π by subtracting 2π, then rotates +x about y by
    /// minus that many degrees. The wrap leaves the resulting direction unchanged.
    /// </summary>
    public static UnityEngine.Vector3 GetDir(float radian)
    {
        if (radian > 3.1415926535897931)
        {
            radian -= 6.2831855f;
        }
        // Unity's positive y rotation turns +x toward −z, so the minus sign is what makes π/2 give
        // (0, 0, 1) and keeps this method consistent with GetRadian.
        UnityEngine.Quaternion rotation = UnityEngine.Quaternion.Euler(0f, -radian * 180f / 3.1415927f, 0f);
        return (UnityEngine.Vector3)(rotation * UnityEngine.Vector3.right);
    }

    /// <summary>
    /// The same rotation as GetDir, returned as a quaternion so a transform can be turned to face
    /// GetDir(radian).
    /// </summary>
    public static UnityEngine.Quaternion GetQuaternion(float radian)
    {
        if (radian > 3.1415926535897931)
        {
            radian -= 6.2831855f;
        }
        return UnityEngine.Quaternion.Euler(0f, -radian * 180f / 3.1415927f, 0f);
    }

    /// <summary>
    /// Equal when exactly equal or when the difference, converted to float, is under 1e-6.
    /// </summary>
    public static bool EqualDouble(double value1, double value2)
    {
        return value1 == value2 || UnityEngine.Mathf.Abs((float)(value1 - value2)) < DOUBLE_DELTA;
    }

    /// <summary>
    /// Strictly greater by more than the tolerance, so GreaterThan(1.0000001, 1.0) is false.
    /// GetRadian relies on this to treat near-zero coordinates as zero.
    /// </summary>
    public static bool GreaterThan(double value1, double value2)
    {
        return value1 > value2 && !Helper.EqualDouble(value1, value2);
    }

    /// <summary>
    /// True when any bit of _Resource is also set in _Mask. A negative _Resource is sign-extended
    /// to long, setting all upper bits.
    /// </summary>
    public static bool GetIntegerSomeBit(long _Mask, int _Resource)
    {
        return (_Mask & (long)_Resource) != 0L;
    }

    /// <summary>
    /// Whole seconds since the Unix epoch, read from the device clock (DateTime.UtcNow) rather than
    /// the server time. The division truncates any fraction.
    /// </summary>
    public static long GetUTCTime()
    {
        long result;
        DateTime value = new DateTime(1970,1,1, 0, 0, 0);
        result = (DateTime.UtcNow - value).Ticks / 10000000L;
        return result;
    }

    /// <summary>
    /// Milliseconds since the Unix epoch from the device clock; a millisecond is 10,000 ticks.
    /// EncodeForDuoku takes its salt from this.
    /// </summary>
    public static long GetUTCTimeMillisecond()
    {
        long result;
        DateTime value = new DateTime(1970, 1, 1, 0, 0, 0);
        result = (DateTime.UtcNow - value).Ticks / 10000L;
        return result;
    }

    /// <summary>
    /// Treats ServerTime as a millisecond count and builds a DateTime from it directly, counting
    /// from DateTime's zero with no epoch and no servertimeSQ added. The Unix epoch lies a whole
    /// number of days after that zero, so Hour, Minute and Second match the same count taken from
    /// the epoch. Those fields are all InTimeQuantum reads.
    /// </summary>
    public static DateTime GetServerUTCTime()
    {
        DateTime result = new DateTime(UnitySingleton<GameApp>.Instance.ServerTime * 10000L);
        return result;
    }

    /// <summary>
    /// Same conversion for a caller-supplied millisecond count.
    /// </summary>
    public static DateTime GetServerUTCTime(long serverT)
    {
        DateTime result = new DateTime(serverT * 10000L);
        return result;
    }

    /// <summary>
    /// Milliseconds to whole days: 90,000,000 is 90000 s, which gives 1.
    /// </summary>
    public int ReturnDays(long ltime)
    {
        ltime /= 1000L;
        ltime /= 86400L;
        int result = (int)ltime;
        return result;
    }

    /// <summary>
    /// Hours within the day of a millisecond count: 90,000,000 is 90000 s, 90000 % 86400 = 3600,
    /// which gives 1.
    /// </summary>
    public int ReturnHours(long ltime)
    {
        ltime /= 1000L;
        ltime %= 86400L;
        int result = (int)(ltime / 3600L);
        return result;
    }

    /// <summary>
    /// Returns the seconds elapsed today, on the server clock, since a given time of day, or 0 if
    /// that time has not come yet. It accepts "H", "H:M" or "H:M:S". Server 14:30:10 with "12:15"
    /// gives 7200 + 900 + 10 = 8110.
    /// </summary>
    public static long GetLastScendTime(string time)
    {
        DateTime dateTime = new DateTime(UnitySingleton<GameApp>.Instance.ServerTime * 10000L);
        string[] array = time.Split(new char[]
        {
            ':'
        });
        long result = 0L;
        int num = 0;
        int num2 = 0;
        int num3 = 0;
        // Parts that fail to parse stay 0, and a string with more than three parts leaves all
        // three at 0, which means seconds since midnight.
        if (array.Length == 1)
        {
            int.TryParse(array[0], out num);
        }
        else if (array.Length == 2)
        {
            int.TryParse(array[0], out num);
            int.TryParse(array[1], out num2);
        }
        else if (array.Length == 3)
        {
            int.TryParse(array[0], out num);
            int.TryParse(array[1], out num2);
            int.TryParse(array[2], out num3);
        }
        // These three checks compare hour, then minute, then second, so a target later than now
        // returns 0 instead of a negative count.
        if (dateTime.Hour - num < 0)
        {
            return 0L;
        }
        if (dateTime.Hour - num == 0 && dateTime.Minute - num2 < 0)
        {
            return 0L;
        }
        if (dateTime.Hour - num == 0 && dateTime.Minute - num2 == 0 && dateTime.Second - num3 < 0)
        {
            return 0L;
        }
        // Any negative minute or second difference is absorbed by the larger hour term: server
        // 14:05:00 with "12:50" gives 7200 − 2700 = 4500.
        result = (long)((dateTime.Hour - num) * 3600) + (long)((dateTime.Minute - num2) * 60) + (long)dateTime.Second - (long)num3;
        return result;
    }

    /// <summary>
    /// Seconds since the Unix epoch as a DateTime: 86400 gives midnight of the day after the epoch.
    /// </summary>
    public static DateTime GetUTCTime(long scendnum)
    {
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0);
        DateTime result = new DateTime(scendnum * 1000L * 10000L + dateTime.Ticks);
        return result;
    }

    /// <summary>
    /// Server "now": epoch ticks plus ServerTime milliseconds, then shifted by servertimeSQ hours.
    /// Every activity-window check here uses it, so the window fields are read in that shifted
    /// zone.
    /// </summary>
    public static DateTime GetUTCTimeNow()
    {
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0);
        long ticks = dateTime.Ticks;
        long ticks2 = ticks + UnitySingleton<GameApp>.Instance.ServerTime * 10000L;
        DateTime result = new DateTime(ticks2);
        // servertimeSQ is added as whole or fractional hours. A value of 8 moves 00:30 to 08:30.
        result = result.AddHours((double)UnitySingleton<GameApp>.Instance.servertimeSQ);
        return result;
    }

    /// <summary>
    /// Seconds from server now until orr: positive while orr is ahead, negative once passed, with
    /// the fraction truncated toward zero.
    /// </summary>
    public static int GetUTCTimeDis(DateTime orr)
    {
        DateTime uTCTimeNow = Helper.GetUTCTimeNow();
        TimeSpan timeSpan = orr - uTCTimeNow;
        return (int)timeSpan.TotalSeconds;
    }

    /// <summary>
    /// The same difference as a long, for spans too long for int seconds.
    /// </summary>
    public static long GetUTCTimeDisByS(DateTime orr)
    {
        DateTime uTCTimeNow = Helper.GetUTCTimeNow();
        TimeSpan timeSpan = orr - uTCTimeNow;
        return (long)timeSpan.TotalSeconds;
    }

    /// <summary>
    /// True when the server hour h satisfies mintime ≤ h &lt; maxtime: (10, 12) covers 10:00 to
    /// 11:59:59. A range crossing midnight, such as (22, 2), never matches.
    /// </summary>
    public static bool InTimeQuantum(int mintime, int maxtime)
    {
        bool result = false;
        DateTime serverUTCTime = Helper.GetServerUTCTime();
        if (serverUTCTime.Hour >= mintime && serverUTCTime.Hour < maxtime)
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Appends name straight to AssetRootPath with no separator added, so the root must end with
    /// one if a path separator is wanted.
    /// </summary>
    public static string GetAssetPath(string name)
    {
        string result = AssetManager.AssetRootPath + name;
        return result;
    }

    /// <summary>
    /// "Icon_" plus the id zero-padded to five digits: 42 gives "Icon_00042". Ids above 99999 print
    /// all their digits.
    /// </summary>
    public static string GetIconString(int iconID)
    {
        return "Icon_" + Helper.IntToString(iconID, 5);
    }

    /// <summary>
    /// Builds a custom format of length zeros and applies it: (7, 3) gives "007" and (-7, 3) gives
    /// "-007". A length of 0 leaves an empty format string, which behaves like the general "G"
    /// format.
    /// </summary>
    public static string IntToString(int source, int length)
    {
        string text = string.Empty;
        for (int i = 0; i < length; i++)
        {
            text += "0";
        }
        return source.ToString(text);
    }

    /// <summary>
    /// Cuts at the first NUL: "ab\0\0" gives "ab". A NUL at index 0 leaves the string whole,
    /// because only a position above 0 triggers the cut.
    /// </summary>
    public static string TrimEnd(string s)
    {
        int num = s.IndexOf("\0");
        if (num > 0)
        {
            return s.Substring(0, num);
        }
        return s;
    }

    /// <summary>
    /// Rotates point about center by angle degrees, clockwise in x-right/y-up axes. Center (0, 0),
    /// point (1, 0), 90° gives (0, −1), up to float rounding.
    /// </summary>
    public static UnityEngine.Vector2 RotatePoint(UnityEngine.Vector2 center, float angle, UnityEngine.Vector2 point)
    {
        UnityEngine.Vector2 result = UnityEngine.Vector2.zero;
        float num = angle * 3.1415927f / 180f;
        float x = (point.x - center.x) * UnityEngine.Mathf.Cos(num) + (point.y - center.y) * UnityEngine.Mathf.Sin(num) + center.x;
        float y = -(point.x - center.x) * UnityEngine.Mathf.Sin(num) + (point.y - center.y) * UnityEngine.Mathf.Cos(num) + center.y;
        result.x = x;
        result.y = y;
        return result;
    }

    /// <summary>
    /// Same formula computed in double and rounded to float only at the end, giving less error for
    /// large coordinates.
    /// </summary>
    public static UnityEngine.Vector2 RotatePointDouble(UnityEngine.Vector2 center, float angle, UnityEngine.Vector2 point)
    {
        UnityEngine.Vector2 result = UnityEngine.Vector2.zero;
        double num = (double)angle * 3.1415926535897931 / 180.0;
        double num2 = ((double)point.x - (double)center.x) * System.Math.Cos(num) + ((double)point.y - (double)center.y) * System.Math.Sin(num) + (double)center.x;
        double num3 = -((double)point.x - (double)center.x) * System.Math.Sin(num) + ((double)point.y - (double)center.y) * System.Math.Cos(num) + (double)center.y;
        result.x = (float)num2;
        result.y = (float)num3;
        return result;
    }

    /// <summary>
    /// Returns true as soon as any component differs by more than 0.05, and false when all three
    /// are within 0.05. A true result therefore means the vectors differ beyond the threshold.
    /// </summary>
    public static bool EqualVector3(UnityEngine.Vector3 v1, UnityEngine.Vector3 v2)
    {
        if (UnityEngine.Mathf.Abs(v1.x - v2.x) > 0.05f)
        {
            return true;
        }
        if (UnityEngine.Mathf.Abs(v1.y - v2.y) > 0.05f)
        {
            return true;
        }
        if (UnityEngine.Mathf.Abs(v1.z - v2.z) > 0.05f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same per-component test as EqualVector3, including w. q and −q stand for the same rotation
    /// but compare as different here.
    /// </summary>
    public static bool EqualQuaternion(UnityEngine.Quaternion q1, UnityEngine.Quaternion q2)
    {
        if (UnityEngine.Mathf.Abs(q1.x - q2.x) > 0.05f)
        {
            return true;
        }
        if (UnityEngine.Mathf.Abs(q1.y - q2.y) > 0.05f)
        {
            return true;
        }
        if (UnityEngine.Mathf.Abs(q1.z - q2.z) > 0.05f)
        {
            return true;
        }
        if (UnityEngine.Mathf.Abs(q1.w - q2.w) > 0.05f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Full paths of the immediate subdirectories (type 1 in GetSubNames).
    /// </summary>
    public static List<string> GetSubDirectorys(string path)
    {
        return Helper.GetSubNames(path, 1);
    }

    /// <summary>
    /// Full paths of the files directly in path (type 2), excluding ".meta" files.
    /// </summary>
    public static List<string> GetSubFiles(string path)
    {
        return Helper.GetSubNames(path, 2);
    }

    private static List<string> GetSubNames(string path, int type)
    {
        if (path.StartsWith("file://"))
        {
            path = path.Substring(7, path.Length - 7);
        }
        if (!Directory.Exists(path))
        {
            Helper.LogError.Invoke("Not found this path: " + path);
            return new List<string>();
        }
        string[] array;
        List<string> list = new List<string>();
        if (type == 1)
        {
            array = Directory.GetDirectories(path);
        }
        else if (type == 2)
        {
            array = Directory.GetFiles(path);
        }
        else
        {
            array = new string[0];
        }
        for (int i = 0; i < array.Length; i++)
        {
            // Unity writes a ".meta" companion next to each asset, and these entries are left out
            // of both listings.
            if (array[i].EndsWith(".meta"))
            {
                continue;
            }
            list.Add(array[i]);
        }
        return list;
    }

    /// <summary>
    /// Returns path in every case, even when creation failed; failures are only reported through
    /// LogError. An existing directory returns at once.
    /// </summary>
    public static string CreateDirectory(string path)
    {
        try
        {
            if (Directory.Exists(path))
            {
                return path;
            }
            Directory.CreateDirectory(path);
        }
        catch (System.Exception message)
        {
            Helper.LogError.Invoke(message);
        }
        return path;
    }

    /// <summary>
    /// Coroutine attaching a pooled effect under father, with identity local transform. A missing
    /// pool is created, then the coroutine polls each frame until HasThisPool reports it. The
    /// instance is recorded on role by type: 10 in lightweapon, 2 in lightequipment. Other types
    /// attach the effect without recording it.
    /// </summary>
    public IEnumerator LightEffect(string effectName, UnityEngine.Transform father, Player role, int type)
    {
        if (effectName.Equals(string.Empty))
        {
            Helper.LogError.Invoke("no Effect in ID: " + effectName);
        }
        else
        {
            if (!UnitySingleton<PoolManager>.Instance.HasThisPool(effectName))
            {
                UnitySingleton<PoolManager>.Instance.CreatePool(effectName, effectName, AssetType.Effect, 2, true);
                // Gives PoolManager at least one frame after CreatePool before the polling loop
                // starts.
                yield return 1;
            }
            while (!UnitySingleton<PoolManager>.Instance.HasThisPool(effectName))
            {
                yield return 1;
            }
            // GetEffects returns null when the pool cannot be fetched.
            UnityEngine.Transform effect = this.GetEffects(effectName);
            effect.parent = father;
            effect.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
            effect.transform.localRotation = UnityEngine.Quaternion.identity;
            effect.transform.localScale = UnityEngine.Vector3.one;
            // The occupation check reads the main player, whichever role is passed, and then
            // applies a fixed local offset to the weapon effect.
            if (type == 10)
            {
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation.Equals(4))
                {
                    effect.transform.localPosition = new UnityEngine.Vector3(0.023f, 0f, -0.23f);
                }
                role.lightweapon.iName = effectName;
                role.lightweapon.obj = effect.gameObject;
                role.lightweapon.isuse = true;
            }
            else if (type == 2)
            {
                role.lightequipment.iName = effectName;
                role.lightequipment.obj = effect.gameObject;
                role.lightequipment.isuse = true;
            }
        }
        yield break;
    }

    /// <summary>
    /// Same flow as the Player overload, for a ModelPos holder. It additionally adds an
    /// LzParticleRenderQueue component to the effect object before recording it.
    /// </summary>
    public IEnumerator LightEffect(string effectName, UnityEngine.Transform father, ModelPos role, int type)
    {
        if (effectName.Equals(string.Empty))
        {
            Helper.LogError.Invoke("no Effect in ID: " + effectName);
        }
        else
        {
            if (!UnitySingleton<PoolManager>.Instance.HasThisPool(effectName))
            {
                UnitySingleton<PoolManager>.Instance.CreatePool(effectName, effectName, AssetType.Effect, 2, true);
                yield return 1;
            }
            while (!UnitySingleton<PoolManager>.Instance.HasThisPool(effectName))
            {
                yield return 1;
            }
            UnityEngine.Transform effect = this.GetEffects(effectName);
            effect.parent = father;
            effect.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
            effect.transform.localRotation = UnityEngine.Quaternion.identity;
            effect.transform.localScale = UnityEngine.Vector3.one;
            // Each call adds one more component to the object taken from the pool.
            effect.gameObject.AddComponent<LzParticleRenderQueue>();
            if (type == 10)
            {
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation.Equals(4))
                {
                    effect.transform.localPosition = new UnityEngine.Vector3(0.023f, 0f, -0.23f);
                }
                role.lightweapon.iName = effectName;
                role.lightweapon.obj = effect.gameObject;
                role.lightweapon.isuse = true;
            }
            else if (type == 2)
            {
                role.lightequipment.iName = effectName;
                role.lightequipment.obj = effect.gameObject;
                role.lightequipment.isuse = true;
            }
        }
        yield break;
    }

    /// <summary>
    /// Takes an object from the named pool, detaches it from any parent and activates it. It
    /// returns null when PoolManager has no such pool.
    /// </summary>
    public UnityEngine.Transform GetEffects(string name)
    {
        Pool pool = UnitySingleton<PoolManager>.Instance.GetPool(name);
        if (null == pool)
        {
            return null;
        }
        UnityEngine.GameObject @object = pool.GetObject();
        @object.transform.parent = null;
        @object.SetActive(true);
        return @object.transform;
    }

    /// <summary>
    /// Downloads the effect (the coroutine runs on UIManager), instantiates a fresh copy under
    /// tran, places it at pos and sets its active state to isshow. It then calls Unload on the
    /// downloaded source, while the instance stays in the scene.
    /// </summary>
    public IEnumerator LoadUIEffectByPos(string ename, UnityEngine.Transform tran, UnityEngine.Vector3 pos, bool isshow)
    {
        yield return UnitySingleton<UIManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(ename, AssetType.Effect));
        UnityEngine.GameObject CheckEffect = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnitySingleton<AssetManager>.Instance.GetResource(ename, AssetType.Effect));
        CheckEffect.transform.parent = tran;
        CheckEffect.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
        CheckEffect.transform.localScale = UnityEngine.Vector3.one;
        if (CheckEffect != null)
        {
            CheckEffect.transform.localPosition = pos;
            CheckEffect.SetActive(isshow);
        }
        UnitySingleton<AssetManager>.Instance.Unload(ename, AssetType.Effect);
        yield break;
    }

    /// <summary>
    /// Same load-and-instantiate as LoadUIEffectByPos at the local origin, then makes the effect
    /// spin. It reuses or adds a TweenRotation, sets its target angles to round and sets the loop
    /// style. The tween's starting angles are left as the component has them.
    /// </summary>
    public IEnumerator LoadUIEffect(string ename, UnityEngine.Transform tran, UnityEngine.Vector3 round)
    {
        yield return UnitySingleton<UIManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(ename, AssetType.Effect));
        UnityEngine.GameObject CheckEffect = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnitySingleton<AssetManager>.Instance.GetResource(ename, AssetType.Effect));
        CheckEffect.transform.parent = tran;
        CheckEffect.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
        CheckEffect.transform.localScale = UnityEngine.Vector3.one;
        if (CheckEffect != null)
        {
            CheckEffect.SetActive(true);
        }
        UnitySingleton<AssetManager>.Instance.Unload(ename, AssetType.Effect);
        // The TweenRotation is looked up after Unload, on the instance, which is a separate object
        // from the downloaded source.
        TweenRotation tweenRotation = CheckEffect.GetComponent<TweenRotation>();
        if (tweenRotation == null)
        {
            CheckEffect.AddComponent<TweenRotation>();
            tweenRotation = CheckEffect.GetComponent<TweenRotation>();
        }
        tweenRotation.to = round;
        tweenRotation.style = UITweener.Style.Loop;
        yield break;
    }

    /// <summary>
    /// True when time1 is strictly later than time2. DateTime.Parse uses the current culture and
    /// throws FormatException on text it cannot read.
    /// </summary>
    public static bool CompareDataTime(string time1, string time2)
    {
        return DateTime.Parse(time1) > DateTime.Parse(time2);
    }

    /// <summary>
    /// Returns the index (0, 1 or 2) of the latest time among those that parse, ignoring any that
    /// fail, and 0 when none parse. If time0 parses earlier than time1 and time2 fails, the result
    /// is 1. When all three are equal the result is 1.
    /// </summary>
    public static int CompareDataTime(string time0, string time1, string time2)
    {
        DateTime dateTime0;
        DateTime dateTime1;
        DateTime dateTime2;
        bool flag = DateTime.TryParse(time0, out dateTime0);
        bool flag2 = DateTime.TryParse(time1, out dateTime1);
        bool flag3 = DateTime.TryParse(time2, out dateTime2);
        if (flag)
        {
            if (flag2)
            {
                if (flag3)
                {
                    if (!(dateTime0 > dateTime1))
                    {
                        if (!(dateTime2 > dateTime1))
                        {
                            return 1;
                        }
                        return 2;
                    }
                    if (!(dateTime0 > dateTime2))
                    {
                        return 2;
                    }
                    return 0;
                }
            }
        }
        // Reached only when one or two strings failed. Each pair block picks the later of two
        // valid times, and the final checks return the single valid one.
        if (flag)
        {
            if (flag2)
            {
                if (!(dateTime0 > dateTime1))
                {
                    return 1;
                }
                return 0;
            }
        }
        if (flag)
        {
            if (flag3)
            {
                if (!(dateTime0 > dateTime2))
                {
                    return 2;
                }
                return 0;
            }
        }
        if (flag2)
        {
            if (flag3)
            {
                if (!(dateTime1 > dateTime2))
                {
                    return 2;
                }
                return 1;
            }
        }
        if (flag)
        {
            return 0;
        }
        if (flag2)
        {
            return 1;
        }
        if (flag3)
        {
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// Returns the index of the greatest of three strings under culture-sensitive string.Compare.
    /// Ties favor the lower index when str0 leads: all equal gives 0, and str0 == str1 &gt; str2
    /// gives 0.
    /// </summary>
    public static int CompareString(string str0, string str1, string str2)
    {
        int result = 0;
        int num = string.Compare(str0, str1);
        int num2 = string.Compare(str0, str2);
        int num3 = string.Compare(str1, str2);
        if (num < 0)
        {
            if (num3 >= 0)
            {
                result = 1;
            }
            else
            {
                result = 2;
            }
        }
        else if (num2 >= 0)
        {
            result = 0;
        }
        else
        {
            result = 2;
        }
        return result;
    }

    /// <summary>
    /// Returns the smallest and largest numbers with as many characters as num: 345 gives 100 and
    /// 999, 0 gives 1 and 9. A minus sign counts as a character, so −5 gives 10 and 99.
    /// </summary>
    public static void GetRangeNum(int num, out int minNum, out int maxNum)
    {
        int length = num.ToString().Length;
        minNum = (int)System.Math.Pow(10.0, (double)(length - 1));
        maxNum = (int)System.Math.Pow(10.0, (double)length) - 1;
    }

    /// <summary>
    /// Replaces w and h with a design resolution chosen by exact aspect ratio: 3:2 gives 1200×800,
    /// 4:3 gives 1024×768, 16:9 gives 1280×720 and 16:10 gives 1280×800. The result is always true.
    /// </summary>
    public static bool GetNormalScreen(ref int w, ref int h)
    {
        if (w * 2 == h * 3)
        {
            w = 1200;
            h = 800;
        }
        else if (w * 3 == h * 4)
        {
            w = 1024;
            h = 768;
        }
        else if (w * 9 == h * 16)
        {
            w = 1280;
            h = 720;
        }
        else if (w * 10 == h * 16)
        {
            w = 1280;
            h = 800;
        }
        else
        {
            // Any other shape keeps its ratio at width 1024 with truncated height: 2340×1080 gives
            // 1024×472. Cross-multiplication is exact, so 1366×768 is not treated as 16:9 and
            // gives 1024×575.
            h = 1024 * h / w;
            w = 1024;
        }
        return true;
    }

    public void GetNormalScreen(EScreenType sType)
    {
        switch (sType)
        {
            case EScreenType.WxH_3x2:
                break;
            case EScreenType.WxH_4x3:
                break;
            case EScreenType.WxH_16x9:
                break;
            case EScreenType.WxH_16x10:
                break;
        }
    }

    /// <summary>
    /// True when str contains any character from the list. Null or empty gives false.
    /// </summary>
    public bool CheckStrSpecial(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }
        // The list is split on commas, so the comma itself is never tested.
        string[] array = "@,+,',-,%,^,&,?,(,),<,>,[,],{,},/,\\,;,:,\",\"\"".Split(new char[]
        {
            ','
        });
        string text = str;
        for (int i = 0; i < array.Length; i++)
        {
            if (text.Contains(array[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true as soon as a character outside ASCII 0-9, a-z and A-Z appears. It returns false
    /// when every character is in those ranges, and also for null or empty. "abc1" gives false and
    /// "ab_c" gives true.
    /// </summary>
    public bool CheckStrOnlyHaveNumAndEn(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }
        char[] array = str.ToCharArray();
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i] > '9' || array[i] < '0')
            {
                if (array[i] > 'z' || array[i] < 'a')
                {
                    if (array[i] > 'Z' || array[i] < 'A')
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true at the first non-digit and false otherwise: "123" gives false, "12a" gives
    /// true. The ranges are ASCII, so full-width digits count as non-digits. Null or empty gives
    /// false.
    /// </summary>
    public bool CheckStrOnlyHaveNum(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }
        char[] array = str.ToCharArray();
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i] > '9' || array[i] < '0')
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Masks each listed bad word with asterisks of equal length and reports whether any was found.
    /// newWords is str itself when nothing matches.
    /// </summary>
    public bool CheckWords(string str, out string newWords)
    {
        bool result = false;
        newWords = str;
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.badwords.Count; i++)
        {
            if (newWords.Contains(UnitySingleton<DataManager>.Instance.badwords[i]))
            {
                // Words are applied in list order against text already masked by earlier words, so
                // a later word overlapping an earlier one may no longer match.
                newWords = newWords.Replace(UnitySingleton<DataManager>.Instance.badwords[i], this.GetReplace(UnitySingleton<DataManager>.Instance.badwords[i].Length));
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// True at the first listed bad word contained in str. string.Contains is ordinal and
    /// case-sensitive.
    /// </summary>
    public bool CheckWords(string str)
    {
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.badwords.Count; i++)
        {
            if (str.Contains(UnitySingleton<DataManager>.Instance.badwords[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns a string of len asterisks, so masking keeps the text length. 0 gives an empty
    /// string.
    /// </summary>
    private string GetReplace(int len)
    {
        StringBuilder stringBuilder = new StringBuilder(len);
        for (int i = 0; i < len; i++)
        {
            stringBuilder.Append('*');
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Wraps str in NGUI color markup closed by "[-]": ("Hi", "ff0000") gives "[ff0000]Hi[-]". A
    /// color already starting with "[" is taken as a full opening tag, so ("Hi", "[ff0000]") gives
    /// the same result.
    /// </summary>
    public static string SetColor(string str, string color)
    {
        if (color.StartsWith("["))
        {
            return color + str + "[-]";
        }
        return string.Concat(new string[]
        {
            "[",
            color,
            "]",
            str,
            "[-]"
        });
    }

    /// <summary>
    /// Builds a slash-separated hierarchy path by walking the parents up to the root, e.g.
    /// "Root/Panel/Button".
    /// </summary>
    public static string GetPath(UnityEngine.Transform tran, bool withoutRoot)
    {
        string text = tran.name;
        while (tran.parent != null)
        {
            text = tran.parent.name + "/" + text;
            tran = tran.parent;
        }
        if (withoutRoot)
        {
            // withoutRoot drops everything up to the first slash, giving "Panel/Button". A
            // transform with no parent has no slash, IndexOf returns −1 and the whole name is
            // kept.
            text = text.Substring(text.IndexOf("/") + 1);
        }
        return text;
    }

    /// <summary>
    /// Decodes the whole array, with int.MaxValue as a limit that is never reached.
    /// </summary>
    public static byte[] UTF8ToUTF32(byte[] utf8)
    {
        return Helper.UTF8ToUTF32(utf8, 2147483647);
    }

    /// <summary>
    /// Decodes code points one by one with the three-argument UTF8ToUTF32 and appends each as four
    /// bytes in BitConverter order (machine endianness). It returns null on the first invalid or
    /// truncated sequence.
    /// </summary>
    public static byte[] UTF8ToUTF32(byte[] utf8, int maxLength)
    {
        List<byte> list = new List<byte>();
        uint num = 0u;
        int i = 0;
        // The limit is checked before each four-byte append, so the output can exceed maxLength by
        // up to three bytes.
        while (i < utf8.Length && list.Count < maxLength)
        {
            num = 0u;
            int num2 = Helper.UTF8ToUTF32(utf8, i, out num);
            i += num2;
            // A return of 0 means bad input. It also leaves i unchanged, so this check is what
            // stops the loop from repeating forever.
            if (num2 <= 0)
            {
                return null;
            }
            list.AddRange(BitConverter.GetBytes(num));
        }
        return list.ToArray();
    }

    /// <summary>
    /// The input length must be a multiple of 4, or the result is null. Each four-byte group is
    /// read with BitConverter.ToUInt32 and encoded by UTF32ToUTF8(uint). Any value that cannot be
    /// encoded makes the whole result null.
    /// </summary>
    public static byte[] UTF32ToUTF8(byte[] utf32)
    {
        if (utf32.Length % 4 != 0)
        {
            return null;
        }
        List<byte> list = new List<byte>();
        byte[] array = null;
        uint uTF = 0u;
        for (int i = 0; i < utf32.Length; i += 4)
        {
            array = null;
            uTF = BitConverter.ToUInt32(utf32, i);
            array = Helper.UTF32ToUTF8(uTF);
            if (array == null)
            {
                return null;
            }
            list.AddRange(array);
        }
        return list.ToArray();
    }

    /// <summary>
    /// Encodes one code point in the original UTF-8 form of up to six bytes. The thresholds are the
    /// exclusive upper limits of the 1- to 6-byte lengths, and the first one above the value gives
    /// the byte count. Values from 2^31 up return null.
    /// </summary>
    public static byte[] UTF32ToUTF8(uint UTF32)
    {
        uint[] array = new uint[]
        {
            128u,
            2048u,
            65536u,
            2097152u,
            67108864u,
            2147483648u
        };
        int num = -1;
        int num2 = 0;
        while (num2 < array.Length && num == -1)
        {
            if (UTF32 < array[num2])
            {
                num = num2 + 1;
            }
            num2++;
        }
        if (num == -1)
        {
            return null;
        }
        byte[] array2 = new byte[num];
        byte[] array3 = new byte[]
        {
            0,
            192,
            224,
            240,
            248,
            252
        };
        // Continuation bytes are filled from the end, six bits each as 10xxxxxx. 233 (é) is below
        // 2048, so it takes 2 bytes: the last is (233 & 63) | 128 = 169, leaving 233 >> 6 = 3.
        for (int i = num - 1; i > 0; i--)
        {
            array2[i] = (byte)((UTF32 & 63u) | 128u);
            UTF32 >>= 6;
        }
        // The lead byte gets the remaining high bits plus the length prefix: 3 | 192 = 195, so é
        // is C3 A9.
        array2[0] = (byte)(UTF32 | (uint)array3[num - 1]);
        return array2;
    }

    /// <summary>
    /// Decodes one sequence at index and returns the number of bytes consumed (1 to 6). On a bad
    /// index it returns 0 and sets UTF32 to 0xFFFFFFFF. C3 A9 decodes as 195 &amp; 31 = 3, then (3
    /// &lt;&lt; 6) + (169 &amp; 63) = 192 + 41 = 233, returning 2.
    /// </summary>
    public static int UTF8ToUTF32(byte[] UTF8, int index, out uint UTF32)
    {
        if (index < 0 || index >= UTF8.Length)
        {
            UTF32 = 4294967295u;
            return 0;
        }
        byte b = UTF8[index];
        int num2;
        if (b < 128)
        {
            UTF32 = (uint)b;
            num2 = 1;
        }
        else if (b < 192 || b > 253)
        {
            // A continuation byte (128–191) cannot start a sequence, and 254 and 255 never occur
            // in this form, so both fail with 0.
            UTF32 = 4294967295u;
            num2 = 0;
        }
        else
        {
            if (b < 224)
            {
                UTF32 = (uint)(b & 31);
                num2 = 2;
            }
            else if (b < 240)
            {
                UTF32 = (uint)(b & 15);
                num2 = 3;
            }
            else if (b < 248)
            {
                UTF32 = (uint)(b & 7);
                num2 = 4;
            }
            else if (b < 252)
            {
                UTF32 = (uint)(b & 3);
                num2 = 5;
            }
            else
            {
                UTF32 = (uint)(b & 1);
                num2 = 6;
            }
            // A sequence that would run past the end of the array fails before any continuation
            // byte is read.
            if (index + num2 > UTF8.Length)
            {
                UTF32 = 4294967295u;
                num2 = 0;
            }
            else
            {
                for (int i = 1; i < num2; i++)
                {
                    b = UTF8[index + i];
                    if (b < 128 || b > 191)
                    {
                        UTF32 = 4294967295u;
                        return 0;
                    }
                    // Each continuation byte must lie in 128–191 and adds its low six bits to the
                    // accumulated value.
                    UTF32 = (uint)((ulong)UTF32 << 6) + (uint)(b & 63);
                }
            }
        }
        return num2;
    }

    /// <summary>
    /// Decodes count bytes from index into a string. A bad index or a count of 0 gives null. A
    /// negative count, or one that runs past the end, is cut to the rest of the array.
    /// </summary>
    public static string UTF8ToString(byte[] UTF8, int index, int count)
    {
        if (index < 0 || index >= UTF8.Length || count == 0)
        {
            return null;
        }
        if (count < 0 || index + count > UTF8.Length)
        {
            count = UTF8.Length - index;
        }
        StringBuilder stringBuilder = new StringBuilder();
        int num = 0;
        do
        {
            uint num2;
            int num3 = Helper.UTF8ToUTF32(UTF8, index, out num2);
            // Returns null as soon as a sequence is invalid or would cross the count boundary.
            if (num3 == 0 || num + num3 > count)
            {
                return null;
            }
            string value = Helper.UTF32ToString(num2);
            if (value == null)
            {
                return null;
            }
            stringBuilder.Append(value);
            num += num3;
            index += num3;
        }
        while (num < count);
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Turns a code point into a string. Values up to 65535 become one char; larger values become a
    /// surrogate pair. 128512 (U+1F600) gives high 55296 + 125 − 64 = 55357 (D83D) and low 56320 +
    /// 512 = 56832 (DE00). Values above 983039 return null.
    /// </summary>
    public static string UTF32ToString(uint UTF32)
    {
        StringBuilder stringBuilder = new StringBuilder(2);
        if (UTF32 <= 65535u)
        {
            stringBuilder.Append(Convert.ToChar(UTF32));
            return stringBuilder.ToString();
        }
        if (UTF32 <= 983039u)
        {
            stringBuilder.Append(Convert.ToChar(55296u + (UTF32 >> 10) - 64u));
            stringBuilder.Append(Convert.ToChar(56320u + (UTF32 & 1023u)));
            return stringBuilder.ToString();
        }
        return null;
    }

    /// <summary>
    /// Reverses UTF32ToString at one position. It returns 1 for an ordinary char, 2 for a high
    /// surrogate followed by a low one, and 0 with 0xFFFFFFFF for a lone surrogate or a bad index.
    /// D83D DE00 gives ((61 + 64) &lt;&lt; 10) + 512 = 128512.
    /// </summary>
    public static int StringToUTF32(string Unicode, int index, out uint UTF32)
    {
        if (index < 0 || index >= Unicode.Length)
        {
            UTF32 = 4294967295u;
            return 0;
        }
        ushort num = Convert.ToUInt16(Unicode[index]);
        if (num >= 55296 && num <= 57343)
        {
            // Only a high surrogate (below 56320) with a following character can start a pair. A
            // low surrogate found first falls through to the failure below.
            if (num < 56320 && index + 2 <= Unicode.Length)
            {
                ushort num2 = Convert.ToUInt16(Unicode[index + 1]);
                if (num2 >= 56320 && num2 <= 57343)
                {
                    UTF32 = (uint)(((int)(num & 1023) + 64 << 10) + (int)(num2 & 1023));
                    return 2;
                }
            }
            UTF32 = 4294967295u;
            return 0;
        }
        UTF32 = (uint)num;
        return 1;
    }

    /// <summary>
    /// Encodes count UTF-16 units from index as UTF-8. It returns null for bad arguments, a lone
    /// surrogate, or a pair split by the count boundary.
    /// </summary>
    public static byte[] StringToUTF8(string Unicode, int index, int count)
    {
        if (string.IsNullOrEmpty(Unicode) || index < 0 || index >= Unicode.Length || count == 0)
        {
            return null;
        }
        if (count < 0 || index + count > Unicode.Length)
        {
            count = Unicode.Length - index;
        }
        // Three bytes per char is enough: BMP chars take at most 3 bytes, and a surrogate pair (2
        // chars) takes 4.
        byte[] array = new byte[Unicode.Length * 3];
        int num = 0;
        int num2 = 0;
        do
        {
            uint uTF;
            int num3 = Helper.StringToUTF32(Unicode, index, out uTF);
            if (num3 == 0 || num2 + num3 > count)
            {
                return null;
            }
            byte[] array2 = Helper.UTF32ToUTF8(uTF);
            if (array2 == null)
            {
                return null;
            }
            array2.CopyTo(array, num);
            num += array2.Length;
            num2 += num3;
            index += num3;
        }
        while (num2 < count);
        // Trims the buffer to the bytes actually written.
        Array.Resize<byte>(ref array, num);
        return array;
    }

    /// <summary>
    /// Starts or restarts stopwatch index with the current local tick count.
    /// </summary>
    public static void SetNowTime(int index)
    {
        Helper.times[index] = System.DateTime.Now.Ticks;
    }

    /// <summary>
    /// Seconds since SetNowTime(index), or −1 if that index was never set. There are 10,000,000
    /// ticks per second.
    /// </summary>
    public static float GetIntervalTime(int index)
    {
        if (Helper.times.ContainsKey(index))
        {
            return (float)(System.DateTime.Now.Ticks - Helper.times[index]) / 10000000f;
        }
        return -1f;
    }

    /// <summary>
    /// Writes "index: seconds s" through LogError, so it stays silent while LogError points at
    /// MyLog.
    /// </summary>
    public static void LogIntervalTime(int index)
    {
        Helper.LogError.Invoke(string.Concat(new object[]
        {
            index,
            ": ",
            Helper.GetIntervalTime(index),
            "s"
        }));
    }

    /// <summary>
    /// Counts calls per (cmd, para, type) in GetMsgsDetails, and also in GetMsgsDetailsTime while
    /// testtime is on.
    /// </summary>
    public static void AddGetMsgs(int cmd, int para, int type)
    {
        string key = cmd + "," + para + "," + type;
        Helper.AddGetMsgsTime(ref Helper.GetMsgsDetails, key);
        if (Helper.testtime)
        {
            Helper.AddGetMsgsTime(ref Helper.GetMsgsDetailsTime, key);
        }
    }

    /// <summary>
    /// Counts calls per (cmd, para) in GetMsgsTotal, and also in GetMsgsTime while testtime is on.
    /// </summary>
    public static void AddGetMsgs(int cmd, int para)
    {
        string key = cmd + "," + para;
        Helper.AddGetMsgsTime(ref Helper.GetMsgsTotal, key);
        if (Helper.testtime)
        {
            Helper.AddGetMsgsTime(ref Helper.GetMsgsTime, key);
        }
    }

    /// <summary>
    /// Increments the counter for key, or starts it at 1 on first sight.
    /// </summary>
    private static void AddGetMsgsTime(ref Dictionary<string, long> msg, string key)
    {
        if (msg.ContainsKey(key))
        {
            msg[key] = msg[key] + 1L;
        }
        else
        {
            msg[key] = 1L;
        }
    }

    /// <summary>
    /// Clears only the two timed tables before setting the flag, so each measuring period starts
    /// from zero while the overall totals keep accumulating.
    /// </summary>
    public static void SetTimeMsgTest(bool b)
    {
        Helper.GetMsgsDetailsTime.Clear();
        Helper.GetMsgsTime.Clear();
        Helper.testtime = b;
    }

    /// <summary>
    /// The four readers below each format one counter table through GetTestString.
    /// </summary>
    public static string _GetMsgsTotal()
    {
        return Helper.GetTestString(Helper.GetMsgsTotal);
    }

    public static string _GetMsgsTime()
    {
        return Helper.GetTestString(Helper.GetMsgsTime);
    }

    public static string _GetMsgsDetails()
    {
        return Helper.GetTestString(Helper.GetMsgsDetails);
    }

    public static string _GetMsgsDetailsTime()
    {
        return Helper.GetTestString(Helper.GetMsgsDetailsTime);
    }

    /// <summary>
    /// Produces "Details:" and then one "[count]key" line per entry, e.g. "[3]101,2", in the
    /// dictionary's enumeration order.
    /// </summary>
    private static string GetTestString(Dictionary<string, long> msg)
    {
        string text = "Details:\n";
        foreach (string current in msg.Keys)
        {
            string text2 = text;
            text = string.Concat(new object[]
            {
                text2,
                "[",
                msg[current],
                "]",
                current,
                "\n"
            });
        }
        return text;
    }

    /// <summary>
    /// Removes all square brackets and splits on commas: "[1,2,3]" gives "1", "2", "3". Quotes and
    /// spaces stay, and "[]" gives one empty string.
    /// </summary>
    public static string[] GetStringsByJson(string json)
    {
        json = json.Replace("[", string.Empty);
        json = json.Replace("]", string.Empty);
        string[] array = json.Split(new char[]
        {
            ','
        });
        return array;
    }

    /// <summary>
    /// Returns an array the same length as the input. An entry that fails to parse is logged and
    /// left as 0, so a 0 in the result can also mean a parse failure.
    /// </summary>
    public static int[] StringsToInts(string[] strs)
    {
        int[] array = new int[strs.Length];
        int num = 0;
        for (int i = 0; i < strs.Length; i++)
        {
            if (int.TryParse(strs[i], out num))
            {
                array[i] = num;
            }
            else
            {
                Helper.LogError.Invoke("string转int出错:" + strs[i]);
            }
        }
        return array;
    }

    /// <summary>
    /// Builds one list per ';' group. In each group the first comma field is skipped and the rest
    /// are "id_num" pairs. "a,101_2,102_5;b,103_1" gives [[101×2, 102×5], [103×1]]. "" or "0"
    /// return null rather than an empty list.
    /// </summary>
    public List<List<RewardData>> StringToIntListAtMountAttribute(string strs)
    {
        List<List<RewardData>> list = new List<List<RewardData>>();
        if (strs.Equals(string.Empty) || strs.Equals("0"))
        {
            return null;
        }
        string[] array = strs.Split(new char[]
        {
            ';'
        });
        int num = array.Length;
        for (int i = 0; i < num; i++)
        {
            list.Add(new List<RewardData>());
        }
        for (int j = 0; j < num; j++)
        {
            string[] array2 = array[j].Split(new char[]
            {
                ','
            });
            // Starting at 1 skips the group's leading field. Pairs that are not exactly two
            // integers are dropped silently.
            for (int k = 1; k < array2.Length; k++)
            {
                string[] array3 = array2[k].Split(new char[]
                {
                    '_'
                });
                int rewardModelId = 0;
                int rewardNum = 0;
                if (array3.Length == 2 && int.TryParse(array3[0], out rewardModelId) && int.TryParse(array3[1], out rewardNum))
                {
                    list[j].Add(new RewardData
                    {
                        rewardModelId = rewardModelId,
                        rewardNum = rewardNum
                    });
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Groups "k,id=num,..." separated by ';' are filled into six buckets, 0..5. "1,101=2;0,9=1"
    /// puts 101×2 in bucket 1 and 9×1 in every bucket. Empty or "0" input returns a map with no
    /// buckets at all.
    /// </summary>
    public Dictionary<int, List<RewardData>> StringToIntListAtReward(string strs)
    {
        Dictionary<int, List<RewardData>> dictionary = new Dictionary<int, List<RewardData>>();
        if (strs.Equals(string.Empty) || strs.Equals("0"))
        {
            return dictionary;
        }
        // The six buckets exist only for non-empty input. Keys outside 0..5 throw
        // KeyNotFoundException.
        dictionary.Add(0, new List<RewardData>());
        dictionary.Add(1, new List<RewardData>());
        dictionary.Add(2, new List<RewardData>());
        dictionary.Add(3, new List<RewardData>());
        dictionary.Add(4, new List<RewardData>());
        dictionary.Add(5, new List<RewardData>());
        string[] array = strs.Split(new char[]
        {
            ';'
        });
        int num;
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(new char[]
            {
                ','
            });
            num = -1;
            // On failure int.TryParse leaves num at 0, so a group whose key fails to parse is
            // logged and then spread to all six buckets like key 0.
            if (!int.TryParse(array2[0], out num))
            {
                Helper.LogError.Invoke("转型错误:" + array2[0]);
            }
            for (int j = 1; j < array2.Length; j++)
            {
                RewardData rewardData = new RewardData();
                string[] array3 = array2[j].Split(new char[]
                {
                    '='
                });
                int[] array4 = Helper.StringsToInts(array3);
                // Entries with fewer than two '=' parts are logged and skipped. Parts after the
                // second are ignored.
                if (array4.Length < 2)
                {
                    Helper.LogError.Invoke("错误:" + array2[j]);
                    continue;
                }
                rewardData.rewardModelId = array4[0];
                rewardData.rewardNum = array4[1];
                // Key 0 adds the same RewardData object to all six buckets, so changing it through
                // one bucket changes it in every bucket.
                if (num == 0)
                {
                    dictionary[0].Add(rewardData);
                    dictionary[3].Add(rewardData);
                    dictionary[1].Add(rewardData);
                    dictionary[2].Add(rewardData);
                    dictionary[4].Add(rewardData);
                    dictionary[5].Add(rewardData);
                }
                else
                {
                    dictionary[num].Add(rewardData);
                }
            }
        }
        return dictionary;
    }

    /// <summary>
    /// Parses "id=num" into a RewardData. Empty or "0" gives a default RewardData. Any other input
    /// must contain '=', because both parts are read.
    /// </summary>
    public RewardData GetRewardDataFromeString(string str)
    {
        RewardData rewardData = new RewardData();
        if (str.Equals(string.Empty) || str.Equals("0"))
        {
            return rewardData;
        }
        string[] array = str.Split(new char[]
        {
            '='
        });
        int rewardModelId = 0;
        if (int.TryParse(array[0], out rewardModelId))
        {
            rewardData.rewardModelId = rewardModelId;
        }
        if (int.TryParse(array[1], out rewardModelId))
        {
            rewardData.rewardNum = rewardModelId;
        }
        return rewardData;
    }

    /// <summary>
    /// Fills seven slots, initialized to 0, from "index,value" pairs separated by ';': "2,15;5,3"
    /// gives [0,0,15,0,0,3,0]. Each pair needs a comma, indices must be 0..6, and later pairs
    /// overwrite earlier ones. Empty or "0" input gives an empty list.
    /// </summary>
    public List<int> GetDescDataFromeOpp(string str)
    {
        List<int> list = new List<int>();
        if (str.Equals(string.Empty) || str.Equals("0"))
        {
            return list;
        }
        // The seven zeros exist only for non-empty input, so callers get either none or exactly
        // seven slots.
        list.Add(0);
        list.Add(0);
        list.Add(0);
        list.Add(0);
        list.Add(0);
        list.Add(0);
        list.Add(0);
        string[] array = str.Split(new char[]
        {
            ';'
        });
        int num = array.Length;
        int num2 = 0;
        int num3 = 0;
        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                string[] array2 = array[i].Split(new char[]
                {
                    ','
                });
                if (int.TryParse(array2[0], out num2) && int.TryParse(array2[1], out num3))
                {
                    list[num2] = num3;
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Same grammar as StringToIntListAtReward, but key 0 goes only into list 0, and there is no
    /// check for fewer than two parts, so every "id=num" must have both. Keys must be 0..5. Empty
    /// or "0" gives an empty list.
    /// </summary>
    public List<List<RewardData>> StringToIntReward(string strs)
    {
        List<List<RewardData>> list = new List<List<RewardData>>();
        if (strs.Equals(string.Empty) || strs.Equals("0"))
        {
            return list;
        }
        list.Add(new List<RewardData>());
        list.Add(new List<RewardData>());
        list.Add(new List<RewardData>());
        list.Add(new List<RewardData>());
        list.Add(new List<RewardData>());
        list.Add(new List<RewardData>());
        string[] array = strs.Split(new char[]
        {
            ';'
        });
        int num;
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(new char[]
            {
                ','
            });
            num = -1;
            if (!int.TryParse(array2[0], out num))
            {
                Helper.LogError.Invoke("转型错误:" + array2[0]);
            }
            for (int j = 1; j < array2.Length; j++)
            {
                RewardData rewardData = new RewardData();
                string[] array3 = array2[j].Split(new char[]
                {
                    '='
                });
                int[] array4 = Helper.StringsToInts(array3);
                rewardData.rewardModelId = array4[0];
                rewardData.rewardNum = array4[1];
                if (num == 0)
                {
                    list[0].Add(rewardData);
                }
                else
                {
                    list[num].Add(rewardData);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Creates one list per parsed group key, so keys need not be contiguous: "10,101=2;20,102=1"
    /// gives {10: [101×2], 20: [102×1]}. A repeated key makes Dictionary.Add throw.
    /// </summary>
    public Dictionary<int, List<RewardData>> StringToIntRewardByLv(string strs)
    {
        Dictionary<int, List<RewardData>> dictionary = new Dictionary<int, List<RewardData>>();
        if (strs.Equals(string.Empty) || strs.Equals("0"))
        {
            return dictionary;
        }
        string[] array = strs.Split(new char[]
        {
            ';'
        });
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(new char[]
            {
                ','
            });
            int num = -1;
            if (int.TryParse(array2[0], out num))
            {
                dictionary.Add(num, new List<RewardData>());
            }
            else
            {
                Helper.LogError.Invoke("转型错误:" + array2[0]);
            }
            for (int j = 1; j < array2.Length; j++)
            {
                RewardData rewardData = new RewardData();
                string[] array3 = array2[j].Split(new char[]
                {
                    '='
                });
                int[] array4 = Helper.StringsToInts(array3);
                rewardData.rewardModelId = array4[0];
                rewardData.rewardNum = array4[1];
                // A key that failed to parse created no list, and TryParse left num at 0. Its
                // rewards therefore join an existing key-0 list, or are dropped.
                if (dictionary.ContainsKey(num))
                {
                    dictionary[num].Add(rewardData);
                }
            }
        }
        return dictionary;
    }

    /// <summary>
    /// Removes braces and returns the value of the first key:value pair: "{a:5,b:6}" gives 5. It
    /// returns −1 when the first item has no colon or its value does not parse.
    /// </summary>
    public static int GetIntsByJsonGetFirstValue(string json)
    {
        List<int> list = new List<int>();
        json = json.Replace("{", string.Empty);
        json = json.Replace("}", string.Empty);
        string[] array = json.Split(new char[]
        {
            ','
        });
        string[] array2 = array[0].Split(new char[]
        {
            ':'
        });
        if (array2.Length > 1)
        {
            int result = -1;
            if (int.TryParse(array2[1], out result))
            {
                return result;
            }
            Helper.LogError.Invoke("解析出错:" + array2[1]);
        }
        return -1;
    }

    /// <summary>
    /// Returns the values of all key:value pairs in order: "{a:5,b:6}" gives [5, 6]. Values that do
    /// not parse are logged and skipped.
    /// </summary>
    public static List<int> GetIntsByJsonBig(string json)
    {
        List<int> list = new List<int>();
        json = json.Replace("{", string.Empty);
        json = json.Replace("}", string.Empty);
        string[] array = json.Split(new char[]
        {
            ','
        });
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(new char[]
            {
                ':'
            });
            // An item without a colon stops parsing and returns the values collected so far.
            if (array2.Length < 2)
            {
                Helper.LogError.Invoke("表解析出错 " + json);
                return list;
            }
            int item = 0;
            if (int.TryParse(array2[1], out item))
            {
                list.Add(item);
            }
            else
            {
                Helper.LogError.Invoke("解析出错:" + array2[1]);
            }
        }
        return list;
    }

    /// <summary>
    /// Parses bare comma-separated numbers inside braces: "{5,6}" gives [5, 6]. Items that do not
    /// parse are logged and skipped.
    /// </summary>
    public static List<int> GetIntsByJsonBig_No(string json)
    {
        List<int> list = new List<int>();
        json = json.Replace("{", string.Empty);
        json = json.Replace("}", string.Empty);
        string[] array = json.Split(new char[]
        {
            ','
        });
        for (int i = 0; i < array.Length; i++)
        {
            int item = 0;
            if (int.TryParse(array[i], out item))
            {
                list.Add(item);
            }
            else
            {
                Helper.LogError.Invoke("解析出错:" + array[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// Builds a key-to-int map from "{k:v,...}". Keys are kept verbatim, including any quotes or
    /// spaces. Items without exactly one colon are skipped silently, and a repeated key makes
    /// Hashtable.Add throw.
    /// </summary>
    public static Hashtable GetStringsByJsonBig(string json)
    {
        Hashtable hashtable = new Hashtable();
        json = json.Replace("{", string.Empty);
        json = json.Replace("}", string.Empty);
        string[] array = json.Split(new char[]
        {
            ','
        });
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(new char[]
            {
                ':'
            });
            int value = 0;
            if (array2.Length == 2)
            {
                if (int.TryParse(array2[1], out value))
                {
                    hashtable.Add(array2[0], value);
                }
                else
                {
                    Helper.LogError.Invoke("解析出错:" + array2[1]);
                }
            }
        }
        return hashtable;
    }

    /// <summary>
    /// Resolved on first read: the SDK-provided id from AllSDKManager, or else Unity's
    /// SystemInfo.deviceUniqueIdentifier. The result is then cached in deviceId.
    /// </summary>
    public static string DeviceID
    {
        get
        {
            if (string.IsNullOrEmpty(Helper.deviceId))
            {
                Helper.deviceId = UnitySingleton<AllSDKManager>.Instance.GetMyMacOrIdfa();
                if (string.IsNullOrEmpty(Helper.deviceId))
                {
                    Helper.deviceId = UnityEngine.SystemInfo.deviceUniqueIdentifier;
                }
            }
            return Helper.deviceId;
        }
    }

    /// <summary>
    /// Returns a fixed 64-byte buffer of the device id, one byte per character. Only the low 8 bits
    /// of each char are kept, the rest is zero-padded, and characters beyond 64 are dropped.
    /// </summary>
    public static byte[] GetMac64Bytes()
    {
        string deviceID = Helper.DeviceID;
        byte[] array = new byte[64];
        for (int i = 0; i < 64; i++)
        {
            if (i < deviceID.Length)
            {
                array[i] = (byte)deviceID[i];
            }
        }
        return array;
    }

    /// <summary>
    /// One byte per char, keeping only the low eight bits, so "A" gives 65 and characters above 255
    /// lose their high byte.
    /// </summary>
    public byte[] StringToBytes(string str)
    {
        byte[] array = new byte[str.Length];
        for (int i = 0; i < str.Length; i++)
        {
            array[i] = (byte)str[i];
        }
        return array;
    }

    /// <summary>
    /// 64-bit hash of the device id from GetHash64. It changes if DeviceID resolves to a different
    /// source.
    /// </summary>
    public static ulong GetMac64()
    {
        return Helper.GetHash64(Helper.DeviceID);
    }

    public static string GetMacStr()
    {
        return Helper.DeviceID;
    }

    /// <summary>
    /// Up to 32 chars: GetHash32 fills the low 32 bits and the high bits stay 0. From 33 to 64
    /// chars: the hash of the first 32 fills the high half and the hash of the rest fills the low
    /// half. For longer strings only the first 64 characters count.
    /// </summary>
    public static ulong GetHash64(string str)
    {
        if (str.Length <= 32)
        {
            return (ulong)Helper.GetHash32(str);
        }
        if (str.Length <= 64)
        {
            return ((ulong)Helper.GetHash32(str.Substring(0, 32)) << 32) | (ulong)Helper.GetHash32(str.Substring(32, str.Length - 32));
        }
        return ((ulong)Helper.GetHash32(str.Substring(0, 32)) << 32) | (ulong)Helper.GetHash32(str.Substring(32, 32));
    }

    /// <summary>
    /// The one-at-a-time hash. For each character it adds the code, adds the value shifted left 10,
    /// and XORs the value shifted right 6. It finishes with add &lt;&lt; 3, XOR &gt;&gt; 11 and add
    /// &lt;&lt; 15. uint arithmetic wraps silently in the default unchecked context, and an empty
    /// string gives 0.
    /// </summary>
    public static uint GetHash32(string str)
    {
        uint num = 0u;
        for (int i = 0; i < str.Length; i++)
        {
            num += (uint)str[i];
            num += num << 10;
            num ^= num >> 6;
        }
        num += num << 3;
        num ^= num >> 11;
        num += num << 15;
        return num;
    }

    /// <summary>
    /// Joins the bytes as "_1_2_3" and sends the result to LogError.
    /// </summary>
    public static void LogArray(byte[] bytes)
    {
        string text = string.Empty;
        for (int i = 0; i < bytes.Length; i++)
        {
            text = text + "_" + bytes[i];
        }
        Helper.LogError.Invoke(text);
    }

    /// <summary>
    /// The four MyLog overloads have empty bodies. They are the default targets of every Helper log
    /// delegate, so output is dropped until those fields are reassigned.
    /// </summary>
    public static void MyLog(object message)
    {
    }

    public static void MyLog(object message, UnityEngine.Object context)
    {
    }

    public static void MyLog(System.Exception exception)
    {
    }

    public static void MyLog(System.Exception exception, UnityEngine.Object context)
    {
    }

    /// <summary>
    /// Sets sp to the fixed sprite "ZB_button5" when sp is not null.
    /// </summary>
    public static void SetBtnSprite(UISprite sp, EBTN_TYPE type, bool isGrey)
    {
        string spriteName = "ZB_button5";
        if (sp != null)
        {
            sp.spriteName = spriteName;
        }
    }

    /// <summary>
    /// Returns value1 of the goods' addon entry of kind m as text, or an empty string when the
    /// goods has no such addon.
    /// </summary>
    public static string GetStringFromAddon(GoodsData goodsdata, EGOODS_ADDON_PRO m)
    {
        string text = string.Empty;
        if (goodsdata.additionIndex.ContainsKey(m))
        {
            text = goodsdata.additionIndex[m].value1.ToString();
        }
        return text;
    }

    public static void SetBtnSprite(UISprite sp, EBTN_TYPE type)
    {
        Helper.SetBtnSprite(sp, type, false);
    }

    /// <summary>
    /// Camp 0 is compatible with every camp; otherwise the two camps must be equal. (0, 3) gives
    /// true and (2, 3) gives false.
    /// </summary>
    public static bool ComperCamp(byte camp1, byte camp2)
    {
        return camp1 == 0 || camp2 == 0 || camp1 == camp2;
    }

    /// <summary>
    /// MD5 of the UTF-8 bytes as 32 lowercase hex characters.
    /// </summary>
    public static string MD5(string str)
    {
        MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
        UTF8Encoding uTF8Encoding = new UTF8Encoding();
        byte[] array = uTF8Encoding.GetBytes(str);
        byte[] array2 = mD5CryptoServiceProvider.ComputeHash(array);
        string text = string.Empty;
        for (int i = 0; i < array2.Length; i++)
        {
            // "x" prints bytes below 16 as one digit, and PadLeft restores the leading zero so
            // every byte takes two characters.
            text += array2[i].ToString("x").PadLeft(2, '0');
        }
        return text;
    }

    /// <summary>
    /// Produces the same output as MD5(): uppercase hex digits lowered at the end.
    /// </summary>
    public static string GetMD5(string myString)
    {
        string text = myString;
        string text2 = string.Empty;
        MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
        byte[] array = mD5CryptoServiceProvider.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
        for (int i = 0; i < array.Length; i++)
        {
            text2 += array[i].ToString("X").PadLeft(2, '0');
        }
        return text2.ToLower();
    }

    /// <summary>
    /// Encrypts str with an RC4 stream keyed from key and a time-based salt, and returns the
    /// 4-character salt followed by the encoded text. The salt is the last four hex digits of MD5
    /// of the current millisecond time, so the same input encodes differently from call to call.
    /// </summary>
    public static string EncodeForDuoku(string str, string key)
    {
        int num = 4;
        // key is replaced by its 32-character MD5 hex. text2 is the MD5 of its first 16 characters
        // and text3 the MD5 of its last 16.
        key = Helper.MD5(key);
        string text = Helper.GetUTCTimeMillisecond().ToString();
        string text2 = Helper.MD5(key.Substring(0, 16));
        string text3 = Helper.MD5(key.Substring(16));
        string text4 = Helper.MD5(text);
        text4 = text4.Substring(text4.Length - num);
        // The stream key is 64 characters: text2 (32 hex) followed by the MD5 of text2 plus the
        // salt.
        string text5 = text2 + Helper.MD5(text2 + text4);
        int length = text5.Length;
        // Plaintext layout: ten zero digits, then the first 16 hex characters of MD5(str + text3),
        // then str itself.
        str = string.Format("{0:0000000000}{1}{2}", 0, Helper.MD5(str + text3).Substring(0, 16), str);
        int length2 = str.Length;
        StringBuilder stringBuilder = new StringBuilder();
        List<int> list = new List<int>();
        // RC4 key schedule: the identity permutation 0..255 and the key's characters repeated out
        // to 256 entries.
        for (int i = 0; i <= 255; i++)
        {
            list.Add(i);
        }
        List<int> list2 = new List<int>();
        for (int j = 0; j <= 255; j++)
        {
            char c = text5[j % length];
            list2.Add((int)c);
        }
        int num2 = 0;
        int num3 = 0;
        // The swap pass mixes the permutation by the key. Each step adds the current entry and key
        // byte to j modulo 256 and swaps entries i and j.
        while (num2 <= 255)
        {
            num3 = (num3 + list[num2] + list2[num2]) % 256;
            int num4 = list[num2];
            list[num2] = list[num3];
            list[num3] = num4;
            num2++;
        }
        num2 = 0;
        num3 = 0;
        // RC4 output: each step advances both indices, swaps, and XORs one keystream byte into one
        // character. A character above 255 keeps its high bits, because the XOR touches only the
        // low eight.
        for (int k = 0; k < length2; k++)
        {
            num2 = (num2 + 1) % 256;
            num3 = (num3 + list[num2]) % 256;
            int num4 = list[num2];
            list[num2] = list[num3];
            list[num3] = num4;
            int value = (int)(str[k] ^ (char)list[(list[num2] + list[num3]) % 256]);
            stringBuilder.Append((char)value);
        }
        // The XORed characters go through Base64.encode, any '-' is removed from the encoded text,
        // and the salt is put in front.
        string text6 = text4 + Base64.encode(stringBuilder.ToString()).Replace("-", string.Empty);
        return text6;
    }

    /// <summary>
    /// Appends "?p=" and the current tick count, so repeated requests use different URLs. The
    /// suffix always starts with '?', even if url already has a query.
    /// </summary>
    public static string GetNoCacheURL(string url)
    {
        string result = url + "?p=" + System.DateTime.Now.Ticks;
        return result;
    }

    /// <summary>
    /// Splits ';'-separated entries, each on '=' if present and otherwise on '_'. Two parts give
    /// Index and Num. Four or more give Index, Num and DescIndex, with DescIndex taken from the
    /// fourth part and the third part not read. "101=5;2_3_x_7" gives (101, 5) and (2, 3, desc 7).
    /// </summary>
    public static List<QuestTraget> GetQuestTragetInfo(string str)
    {
        List<QuestTraget> list = new List<QuestTraget>();
        if (str == string.Empty)
        {
            return list;
        }
        string[] array = str.Split(new char[]
        {
            ';'
        });
        string[] array2 = new string[4];
        for (int i = 0; i < array.Length; i++)
        {
            if (!(array[i] == string.Empty))
            {
                QuestTraget questTraget = new QuestTraget();
                questTraget.Index = (questTraget.Num = 0);
                if (array[i].IndexOf('=') != -1)
                {
                    array2 = array[i].Split(new char[]
                    {
                        '='
                    });
                }
                else if (array[i].IndexOf('_') != -1)
                {
                    array2 = array[i].Split(new char[]
                    {
                        '_'
                    });
                }
                // Entries with exactly three parts fall through both tests and produce nothing.
                if (array2.Length == 2)
                {
                    int.TryParse(array2[0], out questTraget.Index);
                    int.TryParse(array2[1], out questTraget.Num);
                    list.Add(questTraget);
                }
                else if (array2.Length >= 4)
                {
                    if (!int.TryParse(array2[0], out questTraget.Index))
                    {
                        Helper.LogError.Invoke("任务信息转换错误 Index  " + array2[0]);
                    }
                    if (!int.TryParse(array2[1], out questTraget.Num))
                    {
                        Helper.LogError.Invoke(string.Concat(new string[]
                        {
                            "任务信息转换错误 Index  ",
                            array2[0],
                            "  数量 ",
                            array2[1]
                        }));
                    }
                    if (!int.TryParse(array2[3], out questTraget.DescIndex))
                    {
                        Helper.LogError.Invoke("任务信息  " + array2[3]);
                    }
                    list.Add(questTraget);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Same splitting as GetQuestTragetInfo with a different layout. Three parts give Index, Num
    /// and DescIndex. Four or more give IQuestType, Index, Num and DescIndex. Two-part entries
    /// produce nothing.
    /// </summary>
    public static List<QuestTraget> GetQuestTragetInfoByOther(string str)
    {
        List<QuestTraget> list = new List<QuestTraget>();
        if (str == string.Empty)
        {
            return list;
        }
        string[] array = str.Split(new char[]
        {
            ';'
        });
        string[] array2 = new string[4];
        for (int i = 0; i < array.Length; i++)
        {
            if (!(array[i] == string.Empty))
            {
                QuestTraget questTraget = new QuestTraget();
                questTraget.Index = (questTraget.Num = 0);
                if (array[i].IndexOf('=') != -1)
                {
                    array2 = array[i].Split(new char[]
                    {
                        '='
                    });
                }
                else if (array[i].IndexOf('_') != -1)
                {
                    array2 = array[i].Split(new char[]
                    {
                        '_'
                    });
                }
                if (array2.Length == 3)
                {
                    int.TryParse(array2[0], out questTraget.Index);
                    int.TryParse(array2[1], out questTraget.Num);
                    int.TryParse(array2[2], out questTraget.DescIndex);
                    list.Add(questTraget);
                }
                else if (array2.Length >= 4)
                {
                    if (!int.TryParse(array2[0], out questTraget.IQuestType))
                    {
                        Helper.LogError.Invoke("任务信息转换错误 Index  " + array2[0]);
                    }
                    if (!int.TryParse(array2[1], out questTraget.Index))
                    {
                        Helper.LogError.Invoke(string.Concat(new string[]
                        {
                            "任务信息转换错误 Index  ",
                            array2[0],
                            "  数量 ",
                            array2[1]
                        }));
                    }
                    if (!int.TryParse(array2[2], out questTraget.Num))
                    {
                        Helper.LogError.Invoke("任务信息  " + array2[3]);
                    }
                    if (!int.TryParse(array2[3], out questTraget.DescIndex))
                    {
                        Helper.LogError.Invoke("任务信息  " + array2[3]);
                    }
                    list.Add(questTraget);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Accepts only two-part entries. Index and Num are both read from the first part and DescIndex
    /// from the second: "30=8" gives Index 30, Num 30, DescIndex 8.
    /// </summary>
    public static List<QuestTraget> GetQuestTragetInfoByLevel(string str)
    {
        List<QuestTraget> list = new List<QuestTraget>();
        if (str == string.Empty)
        {
            return list;
        }
        string[] array = str.Split(new char[]
        {
            ';'
        });
        string[] array2 = new string[4];
        for (int i = 0; i < array.Length; i++)
        {
            if (!(array[i] == string.Empty))
            {
                QuestTraget questTraget = new QuestTraget();
                questTraget.Index = (questTraget.Num = 0);
                if (array[i].IndexOf('=') != -1)
                {
                    array2 = array[i].Split(new char[]
                    {
                        '='
                    });
                }
                else if (array[i].IndexOf('_') != -1)
                {
                    array2 = array[i].Split(new char[]
                    {
                        '_'
                    });
                }
                if (array2.Length == 2)
                {
                    int.TryParse(array2[0], out questTraget.Index);
                    int.TryParse(array2[0], out questTraget.Num);
                    int.TryParse(array2[1], out questTraget.DescIndex);
                    list.Add(questTraget);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Reads only the first ';' group, "id_value", and sets val to the value: "5_20;6_30" gives 20.
    /// The id must parse but is not returned. val stays 0 for null, strings shorter than two
    /// characters, or parse failures. The first group must contain '_'.
    /// </summary>
    public void SetIDValue(string str, out int val)
    {
        val = 0;
        if (string.IsNullOrEmpty(str) || str.Length < 2)
        {
            return;
        }
        string[] array = str.Split(new char[]
        {
            ';'
        });
        string[] array2 = new string[2];
        int num = 0;
        int value = 0;
        if (!(array[0] == string.Empty))
        {
            array2 = array[0].Split(new char[]
            {
                '_'
            });
            if (string.IsNullOrEmpty(array2[0]) || string.IsNullOrEmpty(array2[1]))
            {
                return;
            }
            if (int.TryParse(array2[0], out num) && int.TryParse(array2[1], out value))
            {
                val = value;
            }
        }
    }

    /// <summary>
    /// Builds six zero vectors, then fills them from ';' groups of the form "(x,y,z)".
    /// "(1,2,3);(4,5,6)" gives [0, (1,2,3), (4,5,6), 0, 0, 0]. Empty or "0" input gives an empty
    /// list.
    /// </summary>
    public List<UnityEngine.Vector3> SetVector3ByOpp(string str)
    {
        List<UnityEngine.Vector3> list = new List<UnityEngine.Vector3>();
        if (str.Equals(string.Empty) || str.Equals("0"))
        {
            return list;
        }
        list.Add(new UnityEngine.Vector3(0f, 0f, 0f));
        list.Add(new UnityEngine.Vector3(0f, 0f, 0f));
        list.Add(new UnityEngine.Vector3(0f, 0f, 0f));
        list.Add(new UnityEngine.Vector3(0f, 0f, 0f));
        list.Add(new UnityEngine.Vector3(0f, 0f, 0f));
        list.Add(new UnityEngine.Vector3(0f, 0f, 0f));
        string[] array = str.Split(new char[]
        {
            ';'
        });
        // Reached only for input of one character other than "0", which returns null.
        if (string.IsNullOrEmpty(str) || str.Length < 2)
        {
            return null;
        }
        float x = 0f;
        float y = 0f;
        float z = 0f;
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = array[i].Replace("(", string.Empty);
            array[i] = array[i].Replace(")", string.Empty);
            string[] array2 = array[i].Split(new char[]
            {
                ','
            });
            // Group i goes into slot i + 1, so slot 0 always stays zero and at most five groups
            // are used. A group that is not three floats leaves its slot zero.
            if (array2.Length == 3 && i + 1 < list.Count && float.TryParse(array2[0], out x) && float.TryParse(array2[1], out y) && float.TryParse(array2[2], out z))
            {
                list[i + 1] = new UnityEngine.Vector3(x, y, z);
            }
        }
        return list;
    }

    /// <summary>
    /// Replaces test's contents with the comma-separated values that parse as ints. Null or empty
    /// str returns early and leaves test untouched.
    /// </summary>
    public void SetIDValue(string str, List<int> test)
    {
        if (string.IsNullOrEmpty(str) || str.Length < 1)
        {
            return;
        }
        string[] array = str.Split(new char[]
        {
            ','
        });
        int value = 0;
        test.Clear();
        for (int i = 0; i < array.Length; i++)
        {
            if (int.TryParse(array[i], out value))
            {
                test.Add(value);
            }
        }
    }

    /// <summary>
    /// Fills test from "key_value" pairs separated by ';', with later duplicates overwriting
    /// earlier ones: "1_0.5;1_2" gives {1: 2}. Input shorter than two characters leaves test's old
    /// contents in place. Each non-empty pair must contain '_'.
    /// </summary>
    public void SetIDValue(string str, Dictionary<int, float> test)
    {
        if (string.IsNullOrEmpty(str) || str.Length < 2)
        {
            return;
        }
        string[] array = str.Split(new char[]
        {
            ';'
        });
        string[] array2 = new string[2];
        int key = 0;
        float num = 0f;
        test.Clear();
        for (int i = 0; i < array.Length; i++)
        {
            if (!string.IsNullOrEmpty(array[i]))
            {
                array2 = array[i].Split(new char[]
                {
                    '_'
                });
                if (int.TryParse(array2[0], out key) && float.TryParse(array2[1], out num))
                {
                    if (test.ContainsKey(key))
                    {
                        test[key] = num;
                    }
                    else
                    {
                        test.Add(key, num);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Like the ';'-separated int version but split on commas, and each pair may use '_' or '=':
    /// "1_5,2=7" gives {1: 5, 2: 7}. test is cleared first, and later duplicates overwrite earlier
    /// ones.
    /// </summary>
    public void SetIDValue2(string str, Dictionary<int, int> test)
    {
        if (string.IsNullOrEmpty(str) || str.Length < 2)
        {
            return;
        }
        string[] array = str.Split(new char[]
        {
            ','
        });
        string[] array2 = new string[2];
        int key = 0;
        int value = 0;
        test.Clear();
        for (int i = 0; i < array.Length; i++)
        {
            if (!(array[i] == string.Empty))
            {
                if (array[i].Contains("_"))
                {
                    array2 = array[i].Split(new char[]
                    {
                        '_'
                    });
                }
                else
                {
                    array2 = array[i].Split(new char[]
                    {
                        '='
                    });
                }
                if (int.TryParse(array2[0], out key) && int.TryParse(array2[1], out value))
                {
                    if (test.ContainsKey(key))
                    {
                        test[key] = value;
                    }
                    else
                    {
                        test.Add(key, value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Int key-value pairs, separated by ';' when the string contains any ';', otherwise by ','.
    /// Each pair uses '_' if present, else '='. "1=5;2_7" gives {1: 5, 2: 7}. Every non-empty pair
    /// needs a second part.
    /// </summary>
    public void SetIDValue(string str, Dictionary<int, int> test)
    {
        if (string.IsNullOrEmpty(str) || str.Length < 2)
        {
            return;
        }
        string[] array = null;
        int num = str.IndexOf(';');
        if (num == -1)
        {
            array = str.Split(new char[]
            {
                ','
            });
        }
        else
        {
            array = str.Split(new char[]
            {
                ';'
            });
        }
        string[] array2 = new string[2];
        int key = 0;
        int value = 0;
        test.Clear();
        for (int i = 0; i < array.Length; i++)
        {
            if (!(array[i] == string.Empty))
            {
                if (array[i].Contains("_"))
                {
                    array2 = array[i].Split(new char[]
                    {
                        '_'
                    });
                }
                else
                {
                    array2 = array[i].Split(new char[]
                    {
                        '='
                    });
                }
                if (int.TryParse(array2[0], out key) && int.TryParse(array2[1], out value))
                {
                    if (test.ContainsKey(key))
                    {
                        test[key] = value;
                    }
                    else
                    {
                        test.Add(key, value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a suit tooltip. It counts which pieces of good's suit are equipped and returns the
    /// suit's part names one per line: green [1eff00] when equipped, grey [9e9e9e] otherwise. desc
    /// receives each set-bonus text, colored by whether that count reaches the bonus threshold. num
    /// becomes "equipped/total".
    /// </summary>
    public string ShowSuitEuipmentList(GoodsData good, out string desc, out string num)
    {
        desc = "\n";
        string text = string.Empty;
        int suitId = good.SuitId;
        int num2 = 0;
        int num3 = 0;
        string text2 = string.Empty;
        List<int> list = new List<int>();
        // The viewed player's equipment is used when isShowOtherPlayer is set; otherwise the main
        // player's equipment is used.
        if (UnitySingleton<DataManager>.Instance.isShowOtherPlayer)
        {
            if (UnitySingleton<DataManager>.Instance.showplayerid.PlayerEquipment.Count > 0)
            {
                foreach (Goods current in UnitySingleton<DataManager>.Instance.showplayerid.PlayerEquipment.Values)
                {
                    GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(current.goodindex);
                    if (goods != null && goods.SuitId == suitId)
                    {
                        list.Add(goods.GoodIndex);
                    }
                }
            }
        }
        else
        {
            foreach (Goods current2 in UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerEquipment.Values)
            {
                GoodsData goods2 = UnitySingleton<GoodsManager>.Instance.GetGoods(current2.goodindex);
                if (goods2 != null && goods2.SuitId == suitId)
                {
                    list.Add(goods2.GoodIndex);
                }
            }
        }
        Itemtpscroll itemtpscroll = new Itemtpscroll();
        // A linear scan over the keys for the suit id. itemtpscroll keeps its freshly constructed
        // value when no key matches.
        foreach (int current3 in UnitySingleton<DataManager>.Instance.SuitEquimentDataXML.Keys)
        {
            if (current3 == suitId)
            {
                itemtpscroll = UnitySingleton<DataManager>.Instance.SuitEquimentDataXML[current3];
                break;
            }
        }
        if (itemtpscroll != null)
        {
            for (int i = 0; i < itemtpscroll.PartEquipmentList.Count; i++)
            {
                GoodsData goods3 = UnitySingleton<GoodsManager>.Instance.GetGoods(itemtpscroll.PartEquipmentList[i]);
                if (goods3 != null)
                {
                    text2 = "[9e9e9e]" + UnitySingleton<DataManager>.Instance.GetString(goods3.TextName) + "[-]";
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (list[j] == itemtpscroll.PartEquipmentList[i])
                        {
                            text2 = "[1eff00]" + UnitySingleton<DataManager>.Instance.GetString(goods3.TextName) + "[-]";
                            num2++;
                            break;
                        }
                    }
                    // Both branches put a newline first, so every name after the first starts a
                    // new line.
                    if (num3 > 0 && num3 % 2 == 0)
                    {
                        text = text + "\n" + text2;
                    }
                    else if (num3 > 0 && num3 % 2 != 0)
                    {
                        text = text + "\n" + text2;
                    }
                    else
                    {
                        text += text2;
                    }
                    num3++;
                }
            }
            // With 3 pieces equipped, bonuses keyed 2 and 4 show the first in green and the second
            // in grey.
            foreach (int current4 in itemtpscroll.EquipmentRewardList.Keys)
            {
                if (num2 >= current4)
                {
                    desc = desc + "[1eff00]" + UnitySingleton<DataManager>.Instance.GetString(itemtpscroll.EquipmentRewardList[current4]) + "[-]\n";
                }
                else
                {
                    desc = desc + "[9e9e9e]" + UnitySingleton<DataManager>.Instance.GetString(itemtpscroll.EquipmentRewardList[current4]) + "[-]\n";
                }
            }
        }
        // Total is the number of parts in the suit definition, including those whose goods lookup
        // returned null.
        num = num2.ToString() + "/" + itemtpscroll.PartEquipmentList.Count.ToString();
        return text;
    }

    /// <summary>
    /// Joins string 710120, the monster's display name in green and string 710121. An index that is
    /// not a known monster gives an empty string.
    /// </summary>
    public static string GetQuestFinished(int index)
    {
        string result = string.Empty;
        if (UnitySingleton<DataManager>.Instance.GetMonster(index) != null)
        {
            result = UnitySingleton<DataManager>.Instance.GetString(710120) + " [12f800]" + UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.GetMonster(index).nDisName) + "[-] " + UnitySingleton<DataManager>.Instance.GetString(710121);
        }
        return result;
    }

    /// <summary>
    /// The addon kind's label followed by its value. HP and MP always use ":+min", and the other
    /// kinds go through Back_Addinfor (":+min" or ":min-max"). Kinds not listed give an empty
    /// string.
    /// </summary>
    public string GetAddionString(AddonInfo info)
    {
        string result = string.Empty;
        EGOODS_ADDON_PRO type = (EGOODS_ADDON_PRO)info.type;
        switch (type)
        {
            case EGOODS_ADDON_PRO.EGAP_HP_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710151) + ":+" + info.min.ToString();
                break;
            case EGOODS_ADDON_PRO.EGAP_MP_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710152) + ":+" + info.min.ToString();
                break;
            case EGOODS_ADDON_PRO.EGAP_ATK_PHY_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710153) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_ATK_ELE_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710154) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_ADDTION_ARMOR_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710155) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_RESIST_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710156) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_HIT_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710157) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_DODGE_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710158) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_CT_Frame_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710159) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_TEN_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710160) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_METAL_PHY_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710161) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_WULIJIANFEI_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710162) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_MOFAJIANFEI_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710163) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_WUIFANSHANG_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710164) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_MOFAFANSHANG_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710165) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_CT_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710166) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_YIDONGSUD:
                result = UnitySingleton<DataManager>.Instance.GetString(710167) + Helper.Back_Addinfor(info);
                break;
            case EGOODS_ADDON_PRO.EGAP_GEDANG_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710168) + Helper.Back_Addinfor(info);
                break;
        }
        return result;
    }

    /// <summary>
    /// Only the label for an addon kind number, with no value. Kinds not listed give an empty
    /// string.
    /// </summary>
    public string GetAddionString(int info)
    {
        string result = string.Empty;
        EGOODS_ADDON_PRO eGOODS_ADDON_PRO = (EGOODS_ADDON_PRO)info;
        switch (eGOODS_ADDON_PRO)
        {
            case EGOODS_ADDON_PRO.EGAP_HP_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710151);
                break;
            case EGOODS_ADDON_PRO.EGAP_MP_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710152);
                break;
            case EGOODS_ADDON_PRO.EGAP_ATK_PHY_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710153);
                break;
            case EGOODS_ADDON_PRO.EGAP_ATK_ELE_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710154);
                break;
            case EGOODS_ADDON_PRO.EGAP_ADDTION_ARMOR_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710155);
                break;
            case EGOODS_ADDON_PRO.EGAP_RESIST_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710156);
                break;
            case EGOODS_ADDON_PRO.EGAP_HIT_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710157);
                break;
            case EGOODS_ADDON_PRO.EGAP_DODGE_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710158);
                break;
            case EGOODS_ADDON_PRO.EGAP_CT_Frame_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710159);
                break;
            case EGOODS_ADDON_PRO.EGAP_TEN_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710160);
                break;
            case EGOODS_ADDON_PRO.EGAP_METAL_PHY_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710161);
                break;
            case EGOODS_ADDON_PRO.EGAP_WULIJIANFEI_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710162);
                break;
            case EGOODS_ADDON_PRO.EGAP_MOFAJIANFEI_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710163);
                break;
            case EGOODS_ADDON_PRO.EGAP_WUIFANSHANG_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710164);
                break;
            case EGOODS_ADDON_PRO.EGAP_MOFAFANSHANG_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710165);
                break;
            case EGOODS_ADDON_PRO.EGAP_CT_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710166);
                break;
            case EGOODS_ADDON_PRO.EGAP_YIDONGSUD:
                result = UnitySingleton<DataManager>.Instance.GetString(710167);
                break;
            case EGOODS_ADDON_PRO.EGAP_GEDANG_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710168);
                break;
        }
        return result;
    }

    /// <summary>
    /// Like the AddonInfo overload, except that HP and MP also go through Back_Addinfor. type
    /// reports the matched kind, or EGAP_NUM when nothing matched.
    /// </summary>
    public string GetAddionString(AddonInfo info, out EGOODS_ADDON_PRO type)
    {
        string result = string.Empty;
        type = EGOODS_ADDON_PRO.EGAP_NUM;
        EGOODS_ADDON_PRO eGOODS_ADDON_PRO = (EGOODS_ADDON_PRO)info.type;
        switch (eGOODS_ADDON_PRO)
        {
            case EGOODS_ADDON_PRO.EGAP_HP_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710151) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_HP_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_MP_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710152) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_MP_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_ATK_PHY_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710153) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_ATK_PHY_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_ATK_ELE_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710154) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_ATK_ELE_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_ADDTION_ARMOR_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710155) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_ADDTION_ARMOR_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_RESIST_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710156) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_RESIST_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_HIT_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710157) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_HIT_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_DODGE_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710158) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_DODGE_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_CT_Frame_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710159) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_CT_Frame_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_TEN_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710160) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_TEN_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_METAL_PHY_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710161) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_METAL_PHY_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_WULIJIANFEI_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710162) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_WULIJIANFEI_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_MOFAJIANFEI_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710163) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_MOFAJIANFEI_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_WUIFANSHANG_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710164) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_WUIFANSHANG_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_MOFAFANSHANG_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710165) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_MOFAFANSHANG_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_CT_VALUE_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710166) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_CT_VALUE_ADD;
                break;
            case EGOODS_ADDON_PRO.EGAP_YIDONGSUD:
                result = UnitySingleton<DataManager>.Instance.GetString(710167) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_YIDONGSUD;
                break;
            case EGOODS_ADDON_PRO.EGAP_GEDANG_ADD:
                result = UnitySingleton<DataManager>.Instance.GetString(710168) + Helper.Back_Addinfor(info);
                type = EGOODS_ADDON_PRO.EGAP_GEDANG_ADD;
                break;
        }
        return result;
    }

    /// <summary>
    /// Opens the goods tooltip for a goods template index in SHOW_OTHER mode. An unknown index does
    /// nothing.
    /// </summary>
    public void ShowGoodTip(int index)
    {
        GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(index);
        if (goods != null)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTips(goods, ShowType.SHOW_OTHER);
        }
    }

    /// <summary>
    /// Downloads, assigns and then calls Unload straight after the assignment. Unlike SetTexture it
    /// has no try/catch, so a failed cast ends the coroutine with an exception.
    /// </summary>
    public IEnumerator ShowTexture(UITexture texture, string name)
    {
        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(name, AssetType.Texture));
        texture.mainTexture = (UnityEngine.Texture)UnitySingleton<AssetManager>.Instance.GetResource(name, AssetType.Texture);
        UnitySingleton<AssetManager>.Instance.Unload(name, AssetType.Texture);
        yield break;
    }

    /// <summary>
    /// Returns ":+min" when max is 0 or equal to min, so (5, 0) gives ":+5". Otherwise it returns
    /// ":min-max", so (5, 10) gives ":5-10".
    /// </summary>
    public static string Back_Addinfor(AddonInfo info)
    {
        if (info.max == 0)
        {
            return ":+" + info.min.ToString();
        }
        if (info.max == info.min)
        {
            return ":+" + info.min.ToString();
        }
        return ":" + info.min.ToString() + "-" + info.max.ToString();
    }

    /// <summary>
    /// Formats "min-max" with an optional % on each side, so (5, 10, true) gives "5%-10%". Equal
    /// values print once. The comparison is exact float equality.
    /// </summary>
    public string ShowAttributeString(float min, float max, bool isPercent = false)
    {
        string text = string.Empty;
        string text2 = max.ToString();
        string text3 = min.ToString();
        if (isPercent)
        {
            text2 += "%";
            text3 += "%";
        }
        if (max != min)
        {
            text = text3 + "-" + text2;
        }
        else
        {
            text = text2;
        }
        return text;
    }

    /// <summary>
    /// speed as a truncated whole percentage of stand: 3.5 of 5 gives "70%".
    /// </summary>
    public string ShowSpeed(float speed, float stand)
    {
        string result = string.Empty;
        int num = (int)(speed / stand * 100f);
        result = string.Concat(new object[]
        {
            num,
            "%"
        });
        return result;
    }

    /// <summary>
    /// Good type 0..13 maps to a localized name, and 10..12 share one string. Any other id looks up
    /// key 0.
    /// </summary>
    public string ShowGoodType(int id)
    {
        int key = 0;
        switch (id)
        {
            case 0:
                key = 710344;
                break;
            case 1:
                key = 710345;
                break;
            case 2:
                key = 710346;
                break;
            case 3:
                key = 710347;
                break;
            case 4:
                key = 710348;
                break;
            case 5:
                key = 710349;
                break;
            case 6:
                key = 710350;
                break;
            case 7:
                key = 710351;
                break;
            case 8:
                key = 710352;
                break;
            case 9:
                key = 710353;
                break;
            case 10:
                key = 710354;
                break;
            case 11:
                key = 710354;
                break;
            case 12:
                key = 710354;
                break;
            case 13:
                key = 700460;
                break;
        }
        return UnitySingleton<DataManager>.Instance.GetString(key);
    }

    /// <summary>
    /// "-1" gives no windows, which CompareDataTime treats as always open. Otherwise each
    /// ';'-separated part becomes one window through MaZZ, and input without ';' becomes a single
    /// window.
    /// </summary>
    public List<ActivityOpenCloseTime> MaRegOpenCloseTime(string openCloseTime)
    {
        List<ActivityOpenCloseTime> list = new List<ActivityOpenCloseTime>();
        if (openCloseTime.Equals("-1"))
        {
            return list;
        }
        if (openCloseTime.IndexOf(";") == -1)
        {
            list.Add(this.MaZZ(openCloseTime));
        }
        else
        {
            string[] array = openCloseTime.Split(new char[]
            {
                ';'
            });
            for (int i = 0; i < array.Length; i++)
            {
                list.Add(this.MaZZ(array[i]));
            }
        }
        return list;
    }

    /// <summary>
    /// Each parsed int maps to itself, so test works as a set: "3,5,3" gives {3: 3, 5: 5}. test is
    /// cleared first, even if nothing parses.
    /// </summary>
    public void GetDicFromString(string str, Dictionary<int, int> test)
    {
        string[] array = str.Split(new char[]
        {
            ','
        });
        test.Clear();
        for (int i = 0; i < array.Length; i++)
        {
            int num = 0;
            if (int.TryParse(array[i], out num))
            {
                if (test.ContainsKey(num))
                {
                    test[num] = num;
                }
                else
                {
                    test.Add(num, num);
                }
            }
        }
    }

    /// <summary>
    /// Fills six maps, 0..5, from groups "k,id=text,..." separated by ';': "1,7=abc" gives map 1 =
    /// {7: "abc"}. A key that fails to parse is left 0 by TryParse and goes to map 0. A repeated id
    /// within one map makes Dictionary.Add throw.
    /// </summary>
    public List<Dictionary<int, string>> GstStringIntFrom(string str)
    {
        List<Dictionary<int, string>> list = new List<Dictionary<int, string>>();
        if (str.Equals(string.Empty) || str.Equals("0"))
        {
            return list;
        }
        list.Add(new Dictionary<int, string>());
        list.Add(new Dictionary<int, string>());
        list.Add(new Dictionary<int, string>());
        list.Add(new Dictionary<int, string>());
        list.Add(new Dictionary<int, string>());
        list.Add(new Dictionary<int, string>());
        string[] array = str.Split(new char[]
        {
            ';'
        });
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(new char[]
            {
                ','
            });
            int num = -1;
            if (!int.TryParse(array2[0], out num))
            {
                Helper.LogError.Invoke("转型错误:" + array2[0]);
            }
            for (int j = 1; j < array2.Length; j++)
            {
                string[] array3 = array2[j].Split(new char[]
                {
                    '='
                });
                int num2 = 0;
                if (array3.Length == 2 && int.TryParse(array3[0], out num2))
                {
                    if (num == 0)
                    {
                        list[0].Add(num2, array3[1]);
                    }
                    else
                    {
                        list[num].Add(num2, array3[1]);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Keys 1..5 each hold a list of int lists, and each "a=b=c" field becomes one inner list of
    /// its parseable numbers: "2,1=5,3=9" gives data[2] = [[1, 5], [3, 9]]. Empty or "0" input
    /// leaves data as it was.
    /// </summary>
    public void GstStringIntTable(string str, Dictionary<int, List<List<int>>> data)
    {
        if (str.Equals(string.Empty) || str.Equals("0"))
        {
            return;
        }
        data.Clear();
        data.Add(1, new List<List<int>>());
        data.Add(2, new List<List<int>>());
        data.Add(3, new List<List<int>>());
        data.Add(4, new List<List<int>>());
        data.Add(5, new List<List<int>>());
        string[] array = str.Split(new char[]
        {
            ';'
        });
        int num;
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(new char[]
            {
                ','
            });
            num = -1;
            if (!int.TryParse(array2[0], out num))
            {
                Helper.LogError.Invoke("转型错误:" + array2[0]);
            }
            for (int j = 1; j < array2.Length; j++)
            {
                List<int> item = new List<int>();
                string[] array3 = array2[j].Split(new char[]
                {
                    '='
                });
                int item2 = 0;
                for (int k = 0; k < array3.Length; k++)
                {
                    if (int.TryParse(array3[k], out item2))
                    {
                        item.Add(item2);
                    }
                }
                // Group keys must be 1..5. Key 0, or a key that failed to parse and became 0, has
                // no entry and throws here.
                data[num].Add(item);
            }
        }
    }

    /// <summary>
    /// Parses one window "[Y][M][D][W][time]" into ActivityOpenCloseTime. The bracketed fields are,
    /// in order, year, month, day, weekday and time. "*" sets −1 on both sides, a single value sets
    /// open equal to close, and "a-b" sets open a and close b. "[*][*][*][5][20:00-21:30]" gives
    /// Week 5, Hour 20..21, Min 0..30 and −1 elsewhere.
    /// </summary>
    public ActivityOpenCloseTime MaZZ(string openTime)
    {
        ActivityOpenCloseTime result = new ActivityOpenCloseTime();
        List<string> list = new List<string>();
        // One pattern per position. Regex.Match searches without anchors and each pattern ends in
        // the any-character alternative ".", so any non-empty field matches; the branches below do
        // the actual parsing.
        string[] array = new string[]
        {
            "\\d{4}|.",
            "\\d{1,2}|\\d{1,2}\\-\\d{1,2}|.",
            "\\d{1,2}|\\d{1,2}\\-\\d{1,2}|.",
            "\\d{1}|\\d{1}\\-\\d{1}|.",
            "\\d{1,2}\\:\\d{1,2}|\\d{1,2}\\:\\d{1,2}\\-\\d{1,2}\\:\\d{1,2}|."
        };
        // "-1" returns the default object as constructed, without setting any field.
        if (openTime.Equals("-1"))
        {
            return result;
        }
        // Splitting on ']' and removing '[' turns "[a][b]" into "a" and "b". Empty pieces,
        // including the trailing one, are dropped, so an empty pair of brackets shifts the later
        // fields one position forward.
        string[] array2 = openTime.Split(new char[]
        {
            ']'
        });
        for (int i = 0; i < array2.Length; i++)
        {
            string item = array2[i].Replace("[", string.Empty);
            if (!item.Equals(string.Empty))
            {
                list.Add(item);
            }
        }
        // At most five fields are allowed, one per pattern.
        for (int j = 0; j < list.Count; j++)
        {
            string pattern = array[j];
            string input = list[j];
            Regex regex = new Regex(pattern);
            Match match = regex.Match(input);
            if (match.Success)
            {
                // A wildcard writes −1 to both sides. At position 4, SetTimeValue(4, …) covers
                // only the hour, and the minutes keep their defaults.
                if (input.Equals("*"))
                {
                    this.SetTimeValue(j, -1, -1, ref result);
                }
                else if (input.IndexOf("-") == -1)
                {
                    int num = 0;
                    // A single time "H:M" sets hour and minute with open equal to close.
                    if (j == 4 && input.IndexOf(":") != -1)
                    {
                        int[] array7 = Helper.StringsToInts(input.Split(new char[]
                        {
                            ':'
                        }));
                        this.SetTimeValue(4, array7[0], array7[0], ref result);
                        this.SetTimeValue(5, array7[1], array7[1], ref result);
                    }
                    else if (int.TryParse(input, out num))
                    {
                        this.SetTimeValue(j, num, num, ref result);
                    }
                    else
                    {
                        Helper.LogError.Invoke("转型int出错:" + openTime);
                    }
                }
                else if (j == 4)
                {
                    // A time range is split on '-' and then on ':' on each side. Hours go to index
                    // 4 and minutes to index 5, so the open and close minutes are stored
                    // separately from their hours.
                    string[] array3 = input.Split(new char[]
                    {
                        '-'
                    });
                    int[] array4 = Helper.StringsToInts(array3[0].Split(new char[]
                    {
                        ':'
                    }));
                    int[] array5 = Helper.StringsToInts(array3[1].Split(new char[]
                    {
                        ':'
                    }));
                    this.SetTimeValue(4, array4[0], array5[0], ref result);
                    this.SetTimeValue(5, array4[1], array5[1], ref result);
                }
                else
                {
                    // A numeric range for year, month, day or week: "1-3" gives open 1 and close
                    // 3.
                    int[] array6 = Helper.StringsToInts(input.Split(new char[]
                    {
                        '-'
                    }));
                    this.SetTimeValue(j, array6[0], array6[1], ref result);
                }
            }
            else
            {
                Helper.LogError.Invoke(string.Concat(new string[]
                {
                    "正则表达式匹配错误:",
                    array[j],
                    "     ",
                    list[j]
                }));
            }
        }
        return result;
    }

    /// <summary>
    /// Maps a position to a field (0 Year, 1 Month, 2 Day, 3 Week, 4 Hour, 5 Min) and writes the
    /// open and close values together. Other indices are ignored.
    /// </summary>
    private void SetTimeValue(int index, int Otime, int Ctime, ref ActivityOpenCloseTime openCloseTime)
    {
        switch (index)
        {
            case 0:
                openCloseTime.OpenTime.Year = Otime;
                openCloseTime.CloseTime.Year = Ctime;
                break;
            case 1:
                openCloseTime.OpenTime.Month = Otime;
                openCloseTime.CloseTime.Month = Ctime;
                break;
            case 2:
                openCloseTime.OpenTime.Day = Otime;
                openCloseTime.CloseTime.Day = Ctime;
                break;
            case 3:
                openCloseTime.OpenTime.Week = Otime;
                openCloseTime.CloseTime.Week = Ctime;
                break;
            case 4:
                openCloseTime.OpenTime.Hour = Otime;
                openCloseTime.CloseTime.Hour = Ctime;
                break;
            case 5:
                openCloseTime.OpenTime.Min = Otime;
                openCloseTime.CloseTime.Min = Ctime;
                break;
        }
    }

    /// <summary>
    /// Eight-way code to an unnormalized x–z vector, going counterclockwise with +x right and +z
    /// up: 1 (1,1), 2 (0,1), 3 (−1,1), 4 (−1,0), 5 (−1,−1), 6 (0,−1), 7 (1,−1), 8 (1,0). Other
    /// codes give the zero vector. GetEightDirByVec uses the same codes.
    /// </summary>
    public static UnityEngine.Vector3 GetVecByDir(int dir)
    {
        UnityEngine.Vector3 zero = UnityEngine.Vector3.zero;
        if (dir == 1)
        {
            zero.x = 1f;
            zero.z = 1f;
        }
        else if (dir == 7)
        {
            zero.x = 1f;
            zero.z = -1f;
        }
        else if (dir == 8)
        {
            zero.x = 1f;
            zero.z = 0f;
        }
        else if (dir == 3)
        {
            zero.x = -1f;
            zero.z = 1f;
        }
        else if (dir == 4)
        {
            zero.x = -1f;
            zero.z = 0f;
        }
        else if (dir == 5)
        {
            zero.x = -1f;
            zero.z = -1f;
        }
        else if (dir == 2)
        {
            zero.x = 0f;
            zero.z = 1f;
        }
        else if (dir == 6)
        {
            zero.x = 0f;
            zero.z = -1f;
        }
        return zero;
    }

    /// <summary>
    /// Seconds as "HH:MM:SS": 3725 gives "01:02:05", and 0 or less gives "00:00:00". Hours above 99
    /// print in full.
    /// </summary>
    public string CheckCoolTime(int ti)
    {
        string result = "00:00:00";
        if (ti > 0)
        {
            int num = ti / 3600;
            int num2 = ti % 3600 / 60;
            int num3 = ti % 3600 % 60;
            if (num == 0)
            {
                if (num2 == 0)
                {
                    result = "00:00:" + this.changenum(num3);
                }
                else
                {
                    result = string.Concat(new string[]
                    {
                        "00:",
                        this.changenum(num2),
                        ":",
                        this.changenum(num3)
                    });
                }
            }
            else
            {
                result = string.Concat(new string[]
                {
                    this.changenum(num),
                    ":",
                    this.changenum(num2),
                    ":",
                    this.changenum(num3)
                });
            }
        }
        return result;
    }

    /// <summary>
    /// Shows only minutes and seconds within the hour: 125 gives "02:05", and 3725 also gives
    /// "02:05" because whole hours are dropped. 0 or less gives "00:00".
    /// </summary>
    public string WarTime(int ti)
    {
        string result = "00:00";
        if (ti > 0)
        {
            int num = ti % 3600 / 60;
            int num2 = ti % 3600 % 60;
            if (num == 0)
            {
                result = "00:" + this.changenum(num2);
            }
            else
            {
                result = this.changenum(num) + ":" + this.changenum(num2);
            }
        }
        return result;
    }

    /// <summary>
    /// Pads 0..9 to two digits; larger numbers print as they are.
    /// </summary>
    private string changenum(int num)
    {
        if (num < 10)
        {
            return "0" + num.ToString();
        }
        return num.ToString();
    }

    /// <summary>
    /// True when the main player holds at least num of goods id. An unknown id gives false.
    /// </summary>
    public bool CheckItemNumber(int id, int num)
    {
        GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(id);
        if (goods != null)
        {
            int goodsNum = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(goods.GoodIndex);
            if (num > goodsNum)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the pool "M_" + id, creating it if missing, and yields each frame until the pool is
    /// available. It then activates an instance, parents it under father with identity local
    /// transform and appends it to oList. An empty id does nothing.
    /// </summary>
    public IEnumerator CreateLeftMountModel(string id, List<UnityEngine.GameObject> oList, UnityEngine.Transform father)
    {
        if (!string.IsNullOrEmpty(id))
        {
            string model = string.Empty;
            model = id;
            string poolmodelleftname = "M_" + model;
            if (!UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodelleftname))
            {
                UnitySingleton<PoolManager>.Instance.CreatePool(poolmodelleftname, model, AssetType.Model, 2, true);
            }
            // This loop also covers the case where the pool was created asynchronously by
            // CreatePool.
            while (!UnitySingleton<PoolManager>.Instance.HasThisPool(poolmodelleftname))
            {
                yield return null;
            }
            UnityEngine.GameObject obj = UnitySingleton<PoolManager>.Instance.GetPool(poolmodelleftname).GetObject();
            UnityEngine.GameObject MountModel = obj;
            MountModel.name = obj.name;
            MountModel.SetActive(true);
            MountModel.transform.parent = father;
            MountModel.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
            MountModel.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
            MountModel.transform.localRotation = UnityEngine.Quaternion.identity;
            oList.Add(MountModel);
        }
        yield break;
    }

    /// <summary>
    /// Classifies a direction by the signs of x and z into the eight-way codes of GetVecByDir. A
    /// zero vector, or one along y only, gives 0. The comparisons are exact, so any tiny non-zero
    /// component counts: (1, 0, 0.001) gives 1, not 8.
    /// </summary>
    public static int GetEightDirByVec(UnityEngine.Vector3 dir)
    {
        dir.Normalize();
        int result;
        if (dir.x > 0f && dir.z > 0f)
        {
            result = 1;
        }
        else if (dir.x > 0f && dir.z < 0f)
        {
            result = 7;
        }
        else if (dir.x > 0f && dir.z == 0f)
        {
            result = 8;
        }
        else if (dir.x < 0f && dir.z > 0f)
        {
            result = 3;
        }
        else if (dir.x < 0f && dir.z == 0f)
        {
            result = 4;
        }
        else if (dir.x < 0f && dir.z < 0f)
        {
            result = 5;
        }
        else if (dir.x == 0f && dir.z > 0f)
        {
            result = 2;
        }
        else if (dir.x == 0f && dir.z < 0f)
        {
            result = 6;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Same sign classification as GetEightDirByVec, returning the unnormalized vector that
    /// GetVecByDir gives for that code. A zero input gives the zero vector.
    /// </summary>
    public static UnityEngine.Vector3 GetEightVecByVec(UnityEngine.Vector3 dir)
    {
        UnityEngine.Vector3 zero = UnityEngine.Vector3.zero;
        dir.Normalize();
        if (dir.x > 0f && dir.z > 0f)
        {
            zero.x = 1f;
            zero.z = 1f;
        }
        else if (dir.x > 0f && dir.z < 0f)
        {
            zero.x = 1f;
            zero.z = -1f;
        }
        else if (dir.x > 0f && dir.z == 0f)
        {
            zero.x = 1f;
            zero.z = 0f;
        }
        else if (dir.x < 0f && dir.z > 0f)
        {
            zero.x = -1f;
            zero.z = 1f;
        }
        else if (dir.x < 0f && dir.z == 0f)
        {
            zero.x = -1f;
            zero.z = 0f;
        }
        else if (dir.x < 0f && dir.z < 0f)
        {
            zero.x = -1f;
            zero.z = -1f;
        }
        else if (dir.x == 0f && dir.z > 0f)
        {
            zero.x = 0f;
            zero.z = 1f;
        }
        else if (dir.x == 0f && dir.z < 0f)
        {
            zero.x = 0f;
            zero.z = -1f;
        }
        return zero;
    }

    /// <summary>
    /// Activates only the element at index and deactivates every other one. An index outside the
    /// array hides all of them.
    /// </summary>
    public void ShowAndHide(UnityEngine.Transform[] obj, int index)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (i == index)
            {
                obj[i].gameObject.SetActive(true);
            }
            else
            {
                obj[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Snaps a direction to the nearest of eight by its angle from ±x: within 22.5° to the axis,
    /// 22.5° to 67.5° to the diagonal, and beyond that to the perpendicular axis. The index
    /// numbering differs from GetVecByDir: 0 +x, 1 (1,1), 2 +z, 3 (−1,1), 4 −x, 5 (−1,−1), 6 −z, 7
    /// (1,−1). (1, 0, 0.5) is about 26.6° off, so it gives (1, 0, 1) and index 1.
    /// </summary>
    public static UnityEngine.Vector3 GetDirection(UnityEngine.Vector3 Dir, out int index)
    {
        Dir.Normalize();
        index = -1;
        // A zero input matches no branch, so index stays −1 and the zero vector is returned. y
        // keeps the value from the normalized input.
        if (Dir.x > 0f && Dir.z >= 0f)
        {
            float num = UnityEngine.Vector3.Angle(Dir, new UnityEngine.Vector3(1f, 0f, 0f));
            if (num <= 22.5f)
            {
                Dir.x = 1f;
                Dir.z = 0f;
                index = 0;
            }
            else if (num > 22.5f && num <= 45f)
            {
                Dir.x = 1f;
                Dir.z = 1f;
                index = 1;
            }
            else if ((double)num > 45.0 && (double)num <= 67.5)
            {
                Dir.x = 1f;
                Dir.z = 1f;
                index = 1;
            }
            else if ((double)num > 67.5 && (double)num <= 90.0)
            {
                Dir.x = 0f;
                Dir.z = 1f;
                index = 2;
            }
        }
        else if (Dir.x >= 0f && Dir.z < 0f)
        {
            float num2 = UnityEngine.Vector3.Angle(Dir, new UnityEngine.Vector3(1f, 0f, 0f));
            if (num2 <= 22.5f)
            {
                Dir.x = 1f;
                Dir.z = 0f;
                index = 0;
            }
            else if (num2 > 22.5f && num2 <= 45f)
            {
                Dir.x = 1f;
                Dir.z = -1f;
                index = 7;
            }
            else if ((double)num2 > 45.0 && (double)num2 <= 67.5)
            {
                Dir.x = 1f;
                Dir.z = -1f;
                index = 7;
            }
            else if ((double)num2 > 67.5 && (double)num2 <= 90.0)
            {
                Dir.x = 0f;
                Dir.z = -1f;
                index = 6;
            }
        }
        else if (Dir.x > 0f && Dir.z == 0f)
        {
            Dir.x = 1f;
            Dir.z = 0f;
            index = 0;
        }
        else if (Dir.x <= 0f && Dir.z > 0f)
        {
            float num3 = UnityEngine.Vector3.Angle(Dir, new UnityEngine.Vector3(-1f, 0f, 0f));
            if (num3 <= 22.5f)
            {
                Dir.x = -1f;
                Dir.z = 0f;
                index = 4;
            }
            else if (num3 > 22.5f && num3 <= 45f)
            {
                Dir.x = -1f;
                Dir.z = 1f;
                index = 3;
            }
            else if ((double)num3 > 45.0 && (double)num3 <= 67.5)
            {
                Dir.x = -1f;
                Dir.z = 1f;
                index = 3;
            }
            else if ((double)num3 > 67.5 && (double)num3 <= 90.0)
            {
                Dir.x = 0f;
                Dir.z = 1f;
                index = 2;
            }
        }
        else if (Dir.x < 0f && Dir.z <= 0f)
        {
            float num4 = UnityEngine.Vector3.Angle(Dir, new UnityEngine.Vector3(-1f, 0f, 0f));
            if (num4 <= 22.5f)
            {
                Dir.x = -1f;
                Dir.z = 0f;
                index = 4;
            }
            else if (num4 > 22.5f && num4 <= 45f)
            {
                Dir.x = -1f;
                Dir.z = -1f;
                index = 5;
            }
            else if ((double)num4 > 45.0 && (double)num4 <= 67.5)
            {
                Dir.x = -1f;
                Dir.z = -1f;
                index = 5;
            }
            else if ((double)num4 > 67.5 && (double)num4 <= 90.0)
            {
                Dir.x = 0f;
                Dir.z = -1f;
                index = 6;
            }
        }
        return Dir;
    }

    /// <summary>
    /// Measures tran's height with a freshly generated NGUI widget collider and returns pos lowered
    /// by that height. The collider is destroyed again afterwards.
    /// </summary>
    public UnityEngine.Vector3 DynamicPos(UnityEngine.Vector3 pos, UnityEngine.Transform tran)
    {
        UnityEngine.BoxCollider boxCollider = tran.GetComponent<UnityEngine.BoxCollider>();
        if (boxCollider == null)
        {
            NGUITools.AddWidgetCollider(tran.gameObject);
            boxCollider = tran.GetComponent<UnityEngine.BoxCollider>();
        }
        else
        {
            UnityEngine.Object.Destroy(boxCollider);
            NGUITools.AddWidgetCollider(tran.gameObject);
            boxCollider = tran.GetComponent<UnityEngine.BoxCollider>();
        }
        // boxCollider.size is in tran's local units, so the offset matches pos only when pos is in
        // that same space.
        pos.y -= boxCollider.size.y;
        UnityEngine.Object.Destroy(boxCollider);
        return pos;
    }

    /// <summary>
    /// Millisecond count to "HH:MM:SS" time of day after adding servertimeSQ hours: 3,600,000 with
    /// an offset of 8 gives "09:00:00". Counting from DateTime's zero or from the Unix epoch gives
    /// the same time of day.
    /// </summary>
    public static string formatLongToTimeStr(long l)
    {
        DateTime dateTime = new DateTime(l * 10000L);
        dateTime = dateTime.AddHours((double)UnitySingleton<GameApp>.Instance.servertimeSQ);
        return string.Format("{0:00}:{1:00}:{2:00}", dateTime.Hour, dateTime.Minute, dateTime.Second);
    }

    /// <summary>
    /// Turns a millisecond count into a DateTime directly, with no epoch and no zone offset added.
    /// </summary>
    public static DateTime GMTToLocatime(long l)
    {
        DateTime result = new DateTime(l * 10000L);
        return result;
    }

    /// <summary>
    /// Formats a count with localized templates. Above 60 it splits into hours and remainder: 125
    /// gives (2, 5) with template 720199, and 120 gives 2 with 720202. 60 or less passes the count
    /// alone to 720197.
    /// </summary>
    public string SecondToStrTime(int minutes)
    {
        if (minutes > 60)
        {
            string empty = string.Empty;
            int num = minutes / 60;
            int num2 = minutes % 60;
            if (num2 == 0)
            {
                empty = string.Format(UnitySingleton<DataManager>.Instance.GetString(720202), num);
            }
            else
            {
                empty = string.Format(UnitySingleton<DataManager>.Instance.GetString(720199), num, num2);
            }
            return empty;
        }
        return string.Format(UnitySingleton<DataManager>.Instance.GetString(720197), minutes);
    }

    /// <summary>
    /// Maps an activity type to a fixed number; for ZONE, zoneType 1 gives 12 and 2 gives 11. Any
    /// other combination gives −1.
    /// </summary>
    public int GetVipRigByActivityType(ACTIVITYTYPE type, int zoneType)
    {
        switch (type)
        {
            case ACTIVITYTYPE.ZONE:
                if (zoneType == 1)
                {
                    return 12;
                }
                if (zoneType == 2)
                {
                    return 11;
                }
                break;
            case ACTIVITYTYPE.TASK:
                return 14;
            case ACTIVITYTYPE.ALCHEMY:
                return 3;
            case ACTIVITYTYPE.BONFIRE:
                return 0;
            case ACTIVITYTYPE.ARENA:
                return 10;
        }
        return -1;
    }

    /// <summary>
    /// Steps one eighth-turn through the Dir fields, clockwise seen from above with +z up: +x,
    /// (1,−1), −z, (−1,−1), −x, (−1,1), +z, (1,1), then +x again. Any other vector gives Dir0, and
    /// diagonal inputs must be the unnormalized (±1, 0, ±1) forms to match.
    /// </summary>
    public UnityEngine.Vector3 Turn45Vec(UnityEngine.Vector3 vec)
    {
        if (vec == this.Dir0)
        {
            return this.Dir45f;
        }
        if (vec == this.Dir45f)
        {
            return this.Dir90f;
        }
        if (vec == this.Dir90f)
        {
            return this.Dir135f;
        }
        if (vec == this.Dir135f)
        {
            return this.Dir180;
        }
        if (vec == this.Dir180)
        {
            return this.Dir135;
        }
        if (vec == this.Dir135)
        {
            return this.Dir90;
        }
        if (vec == this.Dir90)
        {
            return this.Dir45;
        }
        if (vec == this.Dir45)
        {
            return this.Dir0;
        }
        return this.Dir0;
    }

    /// <summary>
    /// Returns display text for a set of windows. An empty list gives an empty string. Windows that
    /// use Week also give an empty string. Same calendar day goes to backSameday, otherwise to
    /// backNoSameday.
    /// </summary>
    public string ShowActivityTime(List<ActivityOpenCloseTime> atime, bool onlyday)
    {
        if (atime.Count == 0)
        {
            return string.Empty;
        }
        if (atime.Count == 1)
        {
            if (atime[0].OpenTime.Week != -1)
            {
                return string.Empty;
            }
            int num2 = atime[0].OpenTime.Year - atime[0].CloseTime.Year;
            int num3 = atime[0].OpenTime.Month - atime[0].CloseTime.Month;
            int num4 = atime[0].OpenTime.Day - atime[0].CloseTime.Day;
            if (num2 == 0 && num3 == 0 && num4 == 0)
            {
                return this.backSameday(atime[0], onlyday);
            }
            return this.backNoSameday(atime[0], onlyday);
        }
        else
        {
            // With several windows, the span runs from the first window's open to the last
            // window's close; the windows in between are not read.
            ActivityOpenCloseTime activityOpenCloseTime = new ActivityOpenCloseTime();
            activityOpenCloseTime.OpenTime = atime[0].OpenTime;
            activityOpenCloseTime.CloseTime = atime[atime.Count - 1].CloseTime;
            if (activityOpenCloseTime.OpenTime.Week != -1)
            {
                return string.Empty;
            }
            int num5 = activityOpenCloseTime.OpenTime.Year - activityOpenCloseTime.CloseTime.Year;
            int num6 = activityOpenCloseTime.OpenTime.Month - activityOpenCloseTime.CloseTime.Month;
            int num7 = activityOpenCloseTime.OpenTime.Day - activityOpenCloseTime.CloseTime.Day;
            if (num5 == 0 && num6 == 0 && num7 == 0)
            {
                return this.backSameday(activityOpenCloseTime, onlyday);
            }
            return this.backNoSameday(activityOpenCloseTime, onlyday);
        }
    }

    /// <summary>
    /// When month and day are set it shows the date, "M.D" with onlyday or "Y.M.D" otherwise,
    /// followed by "H:M-H:M" unless the window is the full day 0:00–23:59. Without month and day it
    /// shows "All" for a full day and the time range otherwise. Numbers are not padded, so 9:05
    /// prints as "9:5".
    /// </summary>
    private string backSameday(ActivityOpenCloseTime item, bool onlyday)
    {
        string text = string.Empty;
        if (item.OpenTime.Month > 0 && item.OpenTime.Day > 0)
        {
            if (item.OpenTime.Hour == 0 && item.OpenTime.Min == 0 && item.CloseTime.Hour == 23 && item.CloseTime.Min == 59)
            {
                if (onlyday)
                {
                    return item.OpenTime.Month.ToString() + "." + item.OpenTime.Day.ToString();
                }
                return item.OpenTime.Year.ToString() + "." + item.OpenTime.Month.ToString() + "." + item.OpenTime.Day.ToString();
            }
            else
            {
                text = item.OpenTime.Hour.ToString() + ":" + item.OpenTime.Min.ToString() + "-" + item.CloseTime.Hour.ToString() + ":" + item.CloseTime.Min.ToString();
                if (onlyday)
                {
                    return item.OpenTime.Month.ToString() + "." + item.OpenTime.Day.ToString() + "  " + text;
                }
                return item.OpenTime.Year.ToString() + "." + item.OpenTime.Month.ToString() + "." + item.OpenTime.Day.ToString() + "  " + text;
            }
        }
        else
        {
            if (item.OpenTime.Hour == 0 && item.OpenTime.Min == 0 && item.CloseTime.Hour == 23 && item.CloseTime.Min == 59)
            {
                return "All";
            }
            text = item.OpenTime.Hour.ToString() + ":" + item.OpenTime.Min.ToString() + "-" + item.CloseTime.Hour.ToString() + ":" + item.CloseTime.Min.ToString();
            return text;
        }
    }

    /// <summary>
    /// Needs year, month and day all above 0; otherwise it returns an empty string. A full-day span
    /// prints "M.D-M.D" or "Y.M.D-Y.M.D", and any other span adds "H:M" to each end.
    /// </summary>
    private string backNoSameday(ActivityOpenCloseTime item, bool onlyday)
    {
        string text = string.Empty;
        if (item.OpenTime.Year > 0 && item.OpenTime.Month > 0 && item.OpenTime.Day > 0)
        {
            if (item.OpenTime.Hour == 0 && item.OpenTime.Min == 0 && item.CloseTime.Hour == 23 && item.CloseTime.Min == 59)
            {
                if (onlyday)
                {
                    return item.OpenTime.Month.ToString() + "." + item.OpenTime.Day.ToString() + "-" + item.CloseTime.Month.ToString() + "." + item.CloseTime.Day.ToString();
                }
                return item.OpenTime.Year.ToString() + "." + item.OpenTime.Month.ToString() + "." + item.OpenTime.Day.ToString() + "-" + item.CloseTime.Year.ToString() + "." + item.CloseTime.Month.ToString() + "." + item.CloseTime.Day.ToString();
            }
            else if (onlyday)
            {
                text = item.OpenTime.Month.ToString() + "." + item.OpenTime.Day.ToString() + " " + item.OpenTime.Hour.ToString() + ":" + item.OpenTime.Min.ToString() + "-" + item.CloseTime.Month.ToString() + "." + item.CloseTime.Day.ToString() + " " + item.CloseTime.Hour.ToString() + ":" + item.CloseTime.Min.ToString();
                return text;
            }
            else
            {
                text = item.OpenTime.Year.ToString() + "." + item.OpenTime.Month.ToString() + "." + item.OpenTime.Day.ToString() + " " + item.OpenTime.Hour.ToString() + ":" + item.OpenTime.Min.ToString() + "-" + item.CloseTime.Year.ToString() + "." + item.CloseTime.Month.ToString() + "." + item.CloseTime.Day.ToString() + " " + item.CloseTime.Hour.ToString() + ":" + item.CloseTime.Min.ToString();
                return text;
            }
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Seconds from server now until the timer's exact date and time. It returns 0 once that moment
    /// is reached, or when year, month and day are not all positive.
    /// </summary>
    public long ReBackTime(ActivityTimer timer)
    {
        long result = 0L;
        string empty = string.Empty;
        DateTime uTCTimeNow = Helper.GetUTCTimeNow();
        if (timer.Year > 0 && timer.Month > 0 && timer.Day > 0)
        {
            empty = string.Concat(new object[]
            {
                timer.Year,
                "-",
                timer.Month,
                "-",
                timer.Day,
                " ",
                timer.Hour,
                ":",
                timer.Min,
                ":00"
            });
            // Convert.ToDateTime parses the built "Y-M-D H:M:00" text with the current culture.
            DateTime dateTime = Convert.ToDateTime(empty);
            if (Helper.GetUTCTimeDis(dateTime) >= 0)
            {
                result = Helper.GetUTCTimeDisByS(dateTime);
            }
        }
        return result;
    }

    /// <summary>
    /// With a full date it returns true once that moment has strictly passed. With year, month and
    /// day all −1 it returns true once today's time of day is past Hour:Min. Any other combination
    /// gives true.
    /// </summary>
    public bool IsOnDate(ActivityTimer timer)
    {
        Helper.GetUTCTimeNow();
        string empty = string.Empty;
        if (timer.Year > 0 && timer.Month > 0 && timer.Day > 0)
        {
            empty = string.Concat(new object[]
            {
                timer.Year,
                "-",
                timer.Month,
                "-",
                timer.Day,
                " ",
                timer.Hour,
                ":",
                timer.Min,
                ":00"
            });
            DateTime dateTime = Convert.ToDateTime(empty);
            return Helper.GetUTCTimeDis(dateTime) < 0;
        }
        // Only the time of day is compared, so the date built from now has no effect on the
        // result.
        if (timer.Year == -1 && timer.Month == -1 && timer.Day == -1)
        {
            DateTime uTCTimeNow = Helper.GetUTCTimeNow();
            empty = string.Concat(new object[]
            {
                uTCTimeNow.Year,
                "-",
                uTCTimeNow.Month,
                "-",
                uTCTimeNow.Day,
                " ",
                timer.Hour,
                ":",
                timer.Min,
                ":00"
            });
            DateTime dateTime2 = Convert.ToDateTime(empty);
            return uTCTimeNow.TimeOfDay > dateTime2.TimeOfDay;
        }
        return true;
    }

    /// <summary>
    /// Builds a use-item request from the backpack entry, use type and count, serializes it under
    /// its message id and sends it on the game connection. No reply is handled here.
    /// </summary>
    public void ReqUseGoodBackpack(Goods good, GoodUseType type, int num)
    {
        com.game.proto.ReqUseGoodBackpackMessage reqUseGoodBackpackMessage = new com.game.proto.ReqUseGoodBackpackMessage();
        reqUseGoodBackpackMessage.UseType = (int)type;
        reqUseGoodBackpackMessage.gID = good.ID;
        reqUseGoodBackpackMessage.gridId = good.PackegPos;
        reqUseGoodBackpackMessage.count = num;
        reqUseGoodBackpackMessage.modeID = good.goodindex;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqUseGoodBackpackMessage>(reqUseGoodBackpackMessage, (int)reqUseGoodBackpackMessage.msgID));
    }

    /// <summary>
    /// Seconds as localized days, hours and minutes using strings 710532, 710533 and 710534: 90061
    /// gives 1 day, 1 hour, 1 minute. Under a day but at least an hour keeps a "0" day part. Under
    /// an hour prints hours and minutes. Under a minute gives an empty string, and seconds are
    /// never shown.
    /// </summary>
    public string ReBackTimeLimit(long times)
    {
        string result = string.Empty;
        long num = 0L;
        long num2 = 0L;
        long num3 = times / 86400L;
        num = (times - num3 * 3600L * 24L) / 3600L;
        num2 = (times - num3 * 3600L * 24L - num * 3600L) / 60L;
        if (num3 > 0L)
        {
            result = num3.ToString() + UnitySingleton<DataManager>.Instance.GetString(710532) + num.ToString() + UnitySingleton<DataManager>.Instance.GetString(710533) + num2.ToString() + UnitySingleton<DataManager>.Instance.GetString(710534);
        }
        else if (num > 0L && num3 == 0L)
        {
            result = num3.ToString() + UnitySingleton<DataManager>.Instance.GetString(710532) + num.ToString() + UnitySingleton<DataManager>.Instance.GetString(710533) + num2.ToString() + UnitySingleton<DataManager>.Instance.GetString(710534);
        }
        else if (num2 > 0L && num == 0L)
        {
            result = num.ToString() + UnitySingleton<DataManager>.Instance.GetString(710533) + num2.ToString() + UnitySingleton<DataManager>.Instance.GetString(710534);
        }
        return result;
    }

    /// <summary>
    /// Maps ability ids to icon names, with several ids sharing one icon. An unknown id gives an
    /// empty string.
    /// </summary>
    public string GetIconNameFromAbbilty(int id)
    {
        string result = string.Empty;
        switch (id)
        {
            case 400:
                result = "Icon_00037";
                break;
            case 401:
                result = "Icon_00037";
                break;
            case 404:
                result = "Icon_00044";
                break;
            case 407:
                result = "Icon_00044";
                break;
            case 410:
                result = "Icon_00043";
                break;
            case 413:
                result = "Icon_00043";
                break;
            case 416:
                result = "Icon_00042";
                break;
            case 419:
                result = "Icon_00038";
                break;
            case 425:
                result = "Icon_00039";
                break;
            case 428:
                result = "Icon_00036";
                break;
            case 431:
                result = "Icon_00036";
                break;
            case 434:
                result = "Icon_00041";
                break;
            case 435:
                result = "Icon_00044";
                break;
            case 438:
                result = "Icon_00042";
                break;
            case 441:
                result = "Icon_00040";
                break;
            case 444:
                result = "Icon_00040";
                break;
            case 447:
                result = "Icon_00040";
                break;
            case 450:
                result = "Icon_00040";
                break;
        }
        return result;
    }

    /// <summary>
    /// True when state and type share any set bit.
    /// </summary>
    public bool IsState(long state, long type)
    {
        return (state & type) != 0L;
    }

    /// <summary>
    /// Parses comma-separated "goodid=num=descid" triples. Entries with any other number of parts
    /// are logged and skipped.
    /// </summary>
    public List<WantedMoneyInfo> GetWantedMoneyList(string data)
    {
        List<WantedMoneyInfo> list = new List<WantedMoneyInfo>();
        try
        {
            string[] array = data.Split(new char[]
            {
                ','
            });
            for (int i = 0; i < array.Length; i++)
            {
                string[] array2 = array[i].Split(new char[]
                {
                    '='
                });
                if (array2.Length == 3)
                {
                    WantedMoneyInfo item = new WantedMoneyInfo
                    {
                        goodid = int.Parse(array2[0]),
                        goodnum = int.Parse(array2[1]),
                        descid = int.Parse(array2[2])
                    };
                    list.Add(item);
                }
                else
                {
                    Helper.LogError.Invoke("数据异常***:" + array[i]);
                }
            }
        }
        catch (System.Exception arg)
        {
            // int.Parse throws on a bad number. The exception is logged together with the raw
            // data, and the entries parsed before it are still returned.
            Helper.LogError.Invoke("发现异常:" + arg);
            Helper.LogError.Invoke("原始数据:" + data);
        }
        return list;
    }

    /// <summary>
    /// Places soprite at the label's local position, then moves it right by the label's rendered
    /// text width plus 10 units. The two line up only if both transforms share the same parent
    /// space.
    /// </summary>
    public void DicSetIconByUIlabel(UILabel ui, UnityEngine.Transform soprite)
    {
        soprite.localPosition = ui.transform.localPosition;
        float num = ui.GetSizeX(ui.text) + 10f;
        soprite.localPosition = new UnityEngine.Vector3(soprite.localPosition.x + num, soprite.localPosition.y, soprite.localPosition.z);
    }
}
