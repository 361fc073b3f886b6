/// <summary> 福利分页，即 BtnX 的序号 </summary>
public enum UIWelfareType
{
    FirstTopup = 0,
    Sign = 1,
    TopUp = 2,
    GrowthFund = 3,
    Exchange = 4,
    NoviceWelfare = 5,
    EveryDayTask = 6,
}
