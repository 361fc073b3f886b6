/// <summary>
/// Holds one equipment attribute: its id, a value, the doubles lv_p and star_p, and a buff id.
/// </summary>
public class AttributeValue
{
    public EEquipAttribute AttributeID;
    public double value;
    public double lv_p;
    public double star_p;
    public int buffID;
}
