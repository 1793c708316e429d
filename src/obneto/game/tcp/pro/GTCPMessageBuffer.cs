/*
 * Pairs two GTCPMessageQueue instances, one for outgoing and one for incoming messages; each is
 * FIFO and locked on every push and pop. Single pops return null when the queue is empty, and bulk
 * pops return null with length 0.
 */
namespace obneto.game.tcp.pro
{
    public class GTCPMessageBuffer
    {
        private GTCPMessageQueue _sendMsgQueue = new GTCPMessageQueue();
        private GTCPMessageQueue _receiveMsgQueue = new GTCPMessageQueue();

        public void sendMessage(GTCPMessage msg)
        {
            _sendMsgQueue.pushMessage(msg);
        }

        public GTCPMessage getSendMessage()
        {
            return _sendMsgQueue.popMessage();
        }

        public GTCPMessage[] getAllSendMessages(out int length)
        {
            // The returned array is reused by the queue, so read only the first length entries,
            // and do so before the next bulk pop.
            return _sendMsgQueue.popAllMessages(out length);
        }

        public void onReceiveMessage(GTCPMessage message)
        {
            _receiveMsgQueue.pushMessage(message);
        }

        public GTCPMessage getReceivedMessage()
        {
            return _receiveMsgQueue.popMessage();
        }

        public GTCPMessage[] getAllReceivedMessages(out int length)
        {
            return _receiveMsgQueue.popAllMessages(out length);
        }
    }
}
