/// <summary>
/// A network packet made of an id, module, command and byte body. Body conversion uses compressed
/// or plain UTF text depending on WorldRule.compress_network_data, so both sides must use the same
/// setting.
/// </summary>
public class Msg
{
	public long ID;
	public int module;
	public int cmd;
	public byte[] Body;


	public  T BodyToObject<T>()
	{
		if (WorldRule.compress_network_data) {
			return  Util.ToObject<T> (Util.Decompress (Body));
		}
        else
        {
			return  Util.ToObject<T> (Util.bytesToString (Body));
		}

	}
	public void BodyPraseFrom<T>(T o)
	{
		if (WorldRule.compress_network_data) {
			Body = Util.Compress (DataSynHelper.ToJson(o));
		} else {
			Body = Util.stringToBytes(Util.ToJson(o));
		}

	}

}
