/// <summary>
/// Friend record from the Kakao platform, used for the friend and invite lists.
/// </summary>
public class Kakao_FriendsInfo
{
    public string kakao_id = string.Empty;                      ///< Ä«Ä«¿ÀID
    public string nickname = string.Empty;                      ///< ´Ð³×ÀÇ³Ñ
    public string friend_nickname = string.Empty;               ///< Ä£±¸ÀÇ Ä«Ä«¿ÀÀÇ ÄÉÀÓÀÌ
    public string profile_image_url = string.Empty;             ///< ÇÁ·ÎÇÊ ÀÌ¹ÌÁö
    public string hashed_talk_user_id = string.Empty;           ///< ÇØ½¬ÅåÅå À¯Àú ¾ÆÀÌµð
    /// <summary>
    /// Stored as uint, so ids above uint range do not fit.
    /// </summary>
    public uint user_id = 0;                                    ///< À¯Àú ¾ÆÀÌµð
    /// <summary>
    /// True means the friend refuses messages.
    /// </summary>
    public bool message_blocked = false;                    ///< ¸Þ¼¼Áö ¼ö½Å °ÅºÎ ¼³Á¤ ¿©ºÎ(true:¸Þ¼¼Áö ¼ö½Å °ÅºÎ, false:¸Þ¼¼Áö ¼ö½Å)
    /// <summary>
    /// Marks whether the friend is in the invite list.
    /// </summary>
    public bool bInvite = false;                            ///< µµ¿ò ÁÙ±ÛÀº ¹Ýµå½Ã false°¡ µÇ¾î¾ßµÇ, false¸é ÃÊ´ëÇÒ »ç¶÷ ¸ñ·Ï¿¡¼­´Â »èÁ¦µÇ¾ú´Ù´Â ¶æÀÌ¾ß. true°¡ µÇ¸é ÃÊ´ë¸ñ·Ï ¸®½ºÆ®¿¡ þá´Â ¼Ò¸®¿´¾î¾ß ÇÑ´Ù. ¾ÆÁ÷ ÇöÀç°¡¹® È®ÀÎÁßÀÓ.
    public uint offlinetime = 0;                            ///< ¿ÀÇÁ¶óÀÎÀÔÀå½Ã°£
}
