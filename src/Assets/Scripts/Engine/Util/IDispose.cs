/// <summary>
/// A one-method interface with a parameterless Dispose, distinct from System.IDisposable.
/// </summary>
public interface IDispose
{
    void Dispose();
}
