/// <summary>
/// Activity kinds. FristPay through GrowUpFundXM are 1 to 22, the NewHorse kinds are 25 to 28, and
/// EveryDayAlchemy through VipOfTiemLimit are 49 to 51. 23, 24 and 29 to 48 are unused.
/// </summary>
internal enum eActionType
{
    FristPay = 1,
    PayReturn,
    PayEveryday,
    PayTotal,
    CostEveryday,
    CostTotal,
    Level,
    Login,
    RePay,
    ReCost,
    SecertShop,
    GrowUp,
    GroupBuy,
    GroupPay,
    ContinuityBuy,
    ContinuityCost,
    Festival,
    LuckDraw,
    FiveStarsGoods,
    FristPayXM,
    RePayXM,
    GrowUpFundXM,
    NewHorseDayPay = 25,
    NewhorseAddUpPay,
    NewHorseLoopPay,
    NewHorsePayByPay,
    EveryDayAlchemy = 49,
    PropsConsume,
    VipOfTiemLimit
}
