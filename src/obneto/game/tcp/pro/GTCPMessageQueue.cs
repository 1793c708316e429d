/*
 * FIFO list of messages in which every operation takes the list's lock, so pushes and pops may
 * come from different threads.
 */
using System;
using System.Collections.Generic;

namespace obneto.game.tcp.pro
{
    public class GTCPMessageQueue
    {
        private List<GTCPMessage> _messageQueue = new List<GTCPMessage>();
        private GTCPMessage[] outArray = new GTCPMessage[10];
        public void pushMessage(GTCPMessage msg)
        {
            lock (_messageQueue)
            {
                _messageQueue.Add(msg);

            }
        }

        public GTCPMessage popMessage()
        {
            lock (_messageQueue)
            {
                if (_messageQueue.Count < 1)
                {
                    return null;
                }

                GTCPMessage msg = _messageQueue[0];
                // RemoveAt(0) shifts the remaining entries, so each single pop costs time
                // proportional to the queue length.
                _messageQueue.RemoveAt(0);
                return msg;
            }

        }

        public GTCPMessage[] popAllMessages(out int length)
        {
            lock (_messageQueue)
            {
                if (_messageQueue.Count < 1)
                {
                    length = 0;
                    return null;
                }
                int count = _messageQueue.Count;
                length = count;
                // The output array grows to twice the count when it is too small; for example, 12
                // queued messages with capacity 10 make it 24. It is never shrunk.
                if (outArray.Length < count)
                {
                    Array.Resize<GTCPMessage>(ref outArray, count * 2);
                }
                _messageQueue.CopyTo(outArray);
                // The same array is returned on every call, so entries past length are stale, and
                // the contents change on the next bulk pop.
                GTCPMessage[] result = outArray;
                _messageQueue.Clear();
                return result;
            }

        }
        public void ClearQueue()
        {
            lock (_messageQueue)
            {
                if (_messageQueue != null && _messageQueue.Count > 0)
                {
                    _messageQueue.Clear();
                }
            }

        }
    }
}
