/// <summary>
/// Holds one text entry keyed by its string id, with one translation column per supported language.
/// </summary>
public class LanguageCfg : ICfg
{
    public string id;

    public string simplified_chinese;

    public string traditional_chinese;

    public string english;

    public string japanese;


    public string GetKey()
    {
        return id;
    }

    public void Init()
    {

    }
}
