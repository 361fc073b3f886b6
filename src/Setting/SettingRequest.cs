/// <summary>
/// Static entry point for sending the language setting; its body is empty, so calling it does
/// nothing.
/// </summary>
public class SettingRequest
{
    public static void SendSettingLanguage()
    {
    }
}
