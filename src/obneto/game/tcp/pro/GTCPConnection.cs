/*
 * Provides a base ITCPConnection whose connect, disconnect and connection-event methods are
 * virtual no-ops, with connect returning true, so subclasses can override them. All queuing is
 * delegated to one private GTCPMessageBuffer per connection: outgoing messages go in through
 * sendMessage and come out through the getSend methods, and incoming ones go in through
 * onReceiveMessage and come out through the getReceived methods.
 */
using System.Net.Sockets;

namespace obneto.game.tcp.pro
{
public class GTCPConnection : ITCPConnection
{
	protected const int readBegin = 0;
	protected const int readEnd = 1;

	/// <summary>
	/// Holds readBegin or readEnd; it starts at readBegin (0), and nothing in this class changes
	/// it.
	/// </summary>
	protected int readStat = 0;

	private GTCPMessageBuffer _messageBuffer = new GTCPMessageBuffer();


	/* Constructors */
	public GTCPConnection() {}

	#region implemented abstract members of ITCPConnection

	public virtual bool connect()
	{
		return true;
	}

    public virtual bool connect(string ip, int port)
    {
        return true;
    }

	public virtual void disconnect()
	{
		
	}

	protected virtual void onConnect()
	{
		
	}

	protected virtual void onDisconnect()
	{
		
	}

	#endregion

	#region GTCPMessageBuffer

    public void sendMessage(GTCPMessage msg)
    {
        _messageBuffer.sendMessage(msg);
    }

    public GTCPMessage getSendMessage()
    {
        return _messageBuffer.getSendMessage();
    }

    public GTCPMessage[] getAllSendMessages(out int length)
    {
        return _messageBuffer.getAllSendMessages(out length);
    }

    public void onReceiveMessage(GTCPMessage message)
    {
        _messageBuffer.onReceiveMessage(message);
    }

    public GTCPMessage getReceivedMessage()
    {
        return _messageBuffer.getReceivedMessage();
    }

    public GTCPMessage[] getAllReceivedMessages(out int length)
    {
        return _messageBuffer.getAllReceivedMessages(out length);
    }

	#endregion
}
}
