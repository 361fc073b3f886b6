/// <summary>
/// Something advanced by AdvanceTime calls; TimerManager keeps a list of them.
/// </summary>
public interface IAnimatable
{
    void AdvanceTime();
}
