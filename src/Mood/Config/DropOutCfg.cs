/// <summary>
/// Holds one drop entry keyed by id: its group, probability type, card or item ids, number and
/// weight.
/// </summary>
public class DropOutCfg : ICfg
{

    public int id;

    public int group;

    public EProbabilityType probabilityType;

    public int cardId;

    public int star;

    public int itemId;

    public int number;

    public int weight;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
