/// <summary>
/// Attacker config with two flags that enable the Fetters1 and Fetters2 actors.
/// </summary>
public class TestSkillConfigMain:battle.TestSkillConfig
{ 
    public bool 含羁绊1 = false;
    public bool 含羁绊2 = false;
}
