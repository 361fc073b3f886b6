/// <summary>
/// Contract for a config row: GetKey gives its lookup key and Init prepares derived fields.
/// </summary>
public interface ICfg
{
    string GetKey();

    void Init();
}
