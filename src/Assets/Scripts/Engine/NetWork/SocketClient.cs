/*
 * A TCP client that frames game messages. Background reads in RecvThread append raw bytes to
 * mStreamToGame. Update, under the same lock, cuts out complete frames, passes each one to
 * callback, and then Flush sends whatever SendMessage queued in mStreamToNet. Each frame is an
 * int32 length followed by an int64 id, int32 module, int32 cmd and the body. Connection is
 * synchronous through Connect or asynchronous through BeginConnect, with the result reported to
 * GameConnect.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class GameSocket
{

	/// <summary>
	/// Set to the most recently constructed socket. The static SendMessage methods write through
	/// it.
	/// </summary>
	public static GameSocket Instance;
	/// <summary>
	/// Increased only for messages that ask to keep their client data, so the first such message
	/// gets id 1.
	/// </summary>
	long clientMsgId = 0;
	TcpClient client = null;
	
	/// <summary>
	/// 8192 bytes, the size of one read from the stream.
	/// </summary>
	const int MAX_NET_BUFFER_SIZE = 4096 * 2;
	BinaryStream mStreamToNet;
	BinaryStream mStreamToGame;

	public IClientCallback callback;
	/// <summary>
	/// Maps a message id to the JSON of the body that was sent, so a reply with the same id is
	/// handed that JSON. Replies without an entry get an empty string.
	/// </summary>
	public Dictionary<long,string> _clientDataDic = new Dictionary<long, string> ();

	/* 接收缓冲区*/
	byte[] recvBuffer = new byte[MAX_NET_BUFFER_SIZE];

	public GameSocket()
	{
		mStreamToNet = new BinaryStream();
		mStreamToGame= new BinaryStream();
		Instance = this;
	}
	
	public void Update()
	{
		lock(this)
		{
			if (client == null || !client.Connected ) {
				return ;
			}

			while( mStreamToGame.Length > 0 )
			{
				// The length counts the bytes after the 4-byte prefix itself.
				int len = mStreamToGame.ReadInt32();
				// If len is 20 but only 12 bytes remain, the frame is incomplete, so the 4 prefix
				// bytes are put back to be reread once more data arrives.
				if ( len > mStreamToGame.Length)
				{
		            /*长度不够，先退回去*/
		            mStreamToGame.AddReadPos(-4);
					break;
				}
				Msg msg = new Msg();
				msg.ID = mStreamToGame.ReadInt64();
				msg.module = mStreamToGame.ReadInt32();
				msg.cmd = mStreamToGame.ReadInt32 ();

				// The header after the prefix is 16 bytes (8 + 4 + 4). A len of 16 means no body,
				// and Body stays null.
				int bodyLen = len - sizeof(long) - sizeof(int) - sizeof(int);
				if (bodyLen > 0) {
					byte[] bodyBuf = new byte[bodyLen];
					mStreamToGame.Read (bodyBuf, 0, bodyLen);
					msg.Body = bodyBuf;
				}
				callback.ProcessNetMessage( msg ,_clientDataDic.ContainsKey(msg.ID)?_clientDataDic[msg.ID] : string.Empty);
				
			}
			mStreamToGame.Shrink();

			// Outgoing data is sent inside the same lock, after incoming messages are handled.
			Flush();
		}
	}

	/// <summary>
	/// Copies all pending bytes into one buffer and starts an asynchronous write. SendThread
	/// completes it.
	/// </summary>
	public void Flush()
	{
		if ( mStreamToNet.Length > 0 )
		{
			int len = mStreamToNet.Length;
			byte[] buf = new byte[len];
			mStreamToNet.Read( buf, 0, len );
			client.GetStream().BeginWrite(buf, 0, len, new AsyncCallback(SendThread), this);
            mStreamToNet.Shrink();
		}
	}
	
	/// <param name="size">接收的字节长度</param>
	void RecvOk(int size)
	{
		// Runs under the socket lock taken in RecvThread, so it cannot overlap with parsing in
		// Update.
		mStreamToGame.Write(recvBuffer, 0, size);

	}
	
	/// <summary>
	/// Completion of BeginConnect. On success it starts the read loop, and in either case it
	/// reports the result and any error message to GameConnect.
	/// </summary>
	static void ConnectionThread(IAsyncResult ar)
	{
		GameSocket socket = (GameSocket)ar.AsyncState;
		try {
			socket.client.EndConnect (ar);
			socket.client.GetStream ().BeginRead (socket.recvBuffer, 0, MAX_NET_BUFFER_SIZE, new AsyncCallback (RecvThread), socket);
			GameConnect.NotifyConnectionResult (true, string.Empty);

		} catch (Exception ex) {
			GameConnect.NotifyConnectionResult (false, ex.Message);
		}

	}
	
	static void SendThread(IAsyncResult ar)
	{
		GameSocket socket = (GameSocket)ar.AsyncState;
		try {
			socket.client.GetStream().EndWrite(ar);
		} catch (Exception ex) {
			Debug.Log(ex.Message);
		}
	}
	/// <summary>
	/// A read of 0 bytes means the remote side closed the connection. No new read is started, so
	/// the loop ends.
	/// </summary>
	static void RecvThread(IAsyncResult ar)
	{
		GameSocket socket = (GameSocket)ar.AsyncState;
		lock (socket) {
			try {
				TcpClient curClient = socket.client;
				int payloadSize = curClient.GetStream ().EndRead (ar);
				if (payloadSize > 0) {
					socket.RecvOk (payloadSize);
					curClient.GetStream ().BeginRead (socket.recvBuffer, 0, MAX_NET_BUFFER_SIZE, new AsyncCallback (RecvThread), socket);
				}
			} catch (Exception ex) {
				Debug.Log(ex.Message);
			}
		}
	}
	
	/// <summary>
	/// Tries the string as a literal IP first, then the first DNS result. Returns false if both
	/// fail.
	/// </summary>
	public bool Connect(string ip, int port )
	{
		System.Net.IPAddress temp = null;
		try
		{
			temp = System.Net.IPAddress.Parse(ip);
		}
		catch (System.Exception e0)
		{
			Debug.Log(e0.Message);
			try
			{
				temp = System.Net.Dns.GetHostAddresses(ip)[0];
			}
			catch (System.Exception e)
			{
				Debug.Log(e.Message);
				return false;
			}
		}

		return Connect(temp, port);
    }

    public bool Connect(byte[] ip, int port)
    {
        System.Net.IPAddress tempIp = new System.Net.IPAddress(ip);
        return Connect(tempIp, port);
    }

    /// <summary>
    /// Connects synchronously through the TcpClient constructor, then starts the read loop with
    /// this instance as state.
    /// </summary>
    bool Connect(System.Net.IPAddress addr, int port)
	{
		System.Net.IPAddress ip = addr;
		System.Net.IPEndPoint IPEndPointOfServer = new System.Net.IPEndPoint(ip, port);
				
		try
		{
			client = new TcpClient (IPEndPointOfServer.Address.ToString (), port);
			Debug.Log ("GameSocket connected." + IPEndPointOfServer.Address.ToString ());
		}
		catch (System.Exception e)
		{
			Debug.Log(e.Message);
			return false;
		}

		client.GetStream ().BeginRead (recvBuffer, 0, MAX_NET_BUFFER_SIZE, new AsyncCallback (RecvThread), this);
		
		return true;
	}

	/// <summary>
	/// Closes any existing connection first. BundleIPv6 supplies the address and address family
	/// used to create the client. The outcome arrives later in ConnectionThread.
	/// </summary>
	public void BeginConnect( string ip, int port )
	{
		Disconnect();
		string serverIp = string.Empty;
		AddressFamily newAddressFamily = AddressFamily.InterNetworkV6;
		PureSingleton<BundleIPv6>.instance.GetIPType(ip,port.ToString(), out serverIp, out newAddressFamily);
		Debug.Log("获取IPv6地址，AddressFamily.InterNetworkV6:"+AddressFamily.InterNetworkV6+"newAddressFamily:"+newAddressFamily+ "newServerIp:"+ serverIp);
		client = new TcpClient(newAddressFamily);
		client.BeginConnect(serverIp, port, new AsyncCallback(ConnectionThread), this);
	}
		
	/// <summary>
	/// Both streams are replaced, so partial frames from the old connection are never parsed.
	/// </summary>
	public void Disconnect()
	{
		if(client == null)
		{
			return;
		}
		client.Close();	
		client = null;

		mStreamToGame = new BinaryStream();
		mStreamToNet = new BinaryStream();
	}

	public bool Connected()
	{
		if (client == null) {
			return false;
		}
		return client.Connected;
	}

	/// <summary>
	/// The frame is built in a separate stream first, so its length can be written ahead of it.
	/// </summary>
	public static void SendMessage (Msg msg)
	{   
		BinaryStream newMsg = new BinaryStream ();
		newMsg.Write( msg.ID );
		newMsg.Write( msg.module );
		newMsg.Write( msg.cmd );
		if (msg.Body != null) {
			newMsg.Write(msg.Body, 0, msg.Body.Length);
		}
		Instance.mStreamToNet.Write( newMsg.Length );
		Instance.mStreamToNet.Write( newMsg, newMsg.Length );
	}

	public static void SendMessage (ENetModule module, int cmd, object body = null, bool isReturnClientData = false)
	{   
		OutLog.Log(string.Format("<color='green'>[{3}] SendMessage  module = {0}({1}) , cmd = {2}</color>",  (ENetModule)module, (int)module, cmd,TimerUtils.GetNowTimer()));
		
		Msg msg = new Msg ();
		msg.module = (int)module;
		msg.cmd = cmd;
		if (body != null) {
				msg.BodyPraseFrom (body);
		}
		// Without isReturnClientData the id stays 0 and no JSON is stored.
		if (isReturnClientData) {
			msg.ID = ++Instance.clientMsgId;
			Instance._clientDataDic [msg.ID] = Util.ToJson (body);
		}
		SendMessage (msg);
	}
}
