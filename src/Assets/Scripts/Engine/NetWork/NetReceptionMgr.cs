/*
 * Routes incoming messages to one receiver per network module. A receiver type registers through
 * NetBaseReception<T>.Init, which creates an instance of it. PostReception finds the receiver by
 * the message's module number, turns the body into JSON text and passes it on together with the
 * command and the client JSON. NetResultCode shows result codes as localised text.
 */
using System.Collections.Generic;

public interface IClientCallback
{
	void ProcessNetMessage(Msg msg, string clientJson);
}

public interface INetReception
{
	void ProcessNetMessage(int mCmd, string json, string clientJson);
}

public class NetBaseReception<T> where T : INetReception, new()
{
	public static void Init(ENetModule module)
	{
		NetReceptionMgr.Register(module, new T());
	}
}

/// <summary>
/// 网络消息分发：按模块交给注册的接收器
/// </summary>
public static class NetReceptionMgr
{
	static Dictionary<ENetModule, INetReception> receptions = new Dictionary<ENetModule, INetReception>();

	public static void Register(ENetModule module, INetReception reception)
	{
		// Registering the same module twice replaces the earlier receiver.
		receptions[module] = reception;
	}

	public static void PostReception(Msg msg, string clientJson)
	{
		INetReception reception;
		if (!receptions.TryGetValue((ENetModule)msg.module, out reception))
		{
			OutLog.LogError("no reception for module " + (ENetModule)msg.module);
			return;
		}
		// A missing body becomes an empty JSON object. Otherwise, the WorldRule flag decides
		// whether the body is decompressed or decoded directly as text.
		string json = msg.Body == null ? "{}" : WorldRule.compress_network_data ? Util.Decompress(msg.Body) : Util.bytesToString(msg.Body);
		reception.ProcessNetMessage(msg.cmd, json, clientJson);
	}
}

public static class NetResultCode
{
	public static string GetCodeText(EResultCode result)
	{
		// The enum name of the result code is used as the language key.
		return Language.text(result.ToString());
	}

	public static void TipResult(EResultCode result)
	{
		UIDialog.JustShowText(GetCodeText(result));
	}
}
