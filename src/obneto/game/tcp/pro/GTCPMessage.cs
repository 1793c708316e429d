/*
 * Request/response envelope that holds the outgoing proto, an optional expected response proto,
 * their message ids, the success and timeout callbacks, and a waiting-indicator flag. SendMessage
 * sends at most once, stamps a real-time deadline and hands the message to TCP. OnReceive and
 * OnTimeout then hide the waiting indicator if one was shown and run their callback once, logging
 * its exceptions rather than propagating them.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace obneto.game.tcp.pro
{
    public class GTCPMessage
    {
        public Action<GTCPMessage> callback;
        public Action timeoutCallback;

        private IProtoObject _request = null;
        private IProtoObject _response = null;
        private uint _requestMsgId = 0;
        private uint _responseMsgId = 0;

        public GTCPMessage(IProtoObject csPB)
        {
            _request = csPB;
            // csPB must not be null, since its id is read here.
            _requestMsgId = csPB.p_msgId;
        }

        public GTCPMessage(IProtoObject csPB, IProtoObject scPB)
            : this(csPB)
        {
            _response = scPB;
            _responseMsgId = scPB.p_msgId;
        }


        public int fastWaitId
        {
            get;
            set;
        }

        public uint msgId
        {
            get { return _requestMsgId; }
        }

        public bool needReponse
        {
            // A response is expected only when a response proto with a non-zero id was given;
            // CreatMsg with a null sc leaves this false.
            get { return _responseMsgId != 0; }
        }

        public uint responseMsgId
        {
            get { return _responseMsgId; }
        }

        public IProtoObject request
        {
            get { return _request; }
        }

        public IProtoObject response
        {
            get { return _response; }
        }

        private float __timeoutTime = 0;

        public float _timeoutTime
        {
            get { return __timeoutTime; }
        }

        private bool _hasSend = false;
        private bool _isShowWaiting = true;

        public bool isShowWaiting
        {
            get { return _isShowWaiting; }
            set
            {
                _isShowWaiting = value;
            }
        }

        private float _timeOut = 10;

        public float timeout
        {
            get { return _timeOut; }
            set
            {
                _timeOut = value;
            }
        }

        public static GTCPMessage CreatMsg(IProtoObject cs, IProtoObject sc, bool isShowWaiting, Action<GTCPMessage> callback, Action timeoutCB = null)
        {
            GTCPMessage msg = null;
            // Picks the one- or two-proto constructor by whether sc is null; null callbacks are
            // allowed.
            if (sc == null)
            {
                msg = new GTCPMessage(cs);
            }
            else {
                msg = new GTCPMessage(cs, sc);
            }

            msg.isShowWaiting = isShowWaiting;
            msg.SetSCCallback(callback);
            msg.SetTimeoutCallback(timeoutCB);
            return msg;
        }

        //不等回复的协议
        public static GTCPMessage CreatMsg(IProtoObject cs)
        {
            // Fire-and-forget form with no response, no waiting indicator and no callbacks.
            return CreatMsg(cs, null, false, null);
        }

        public static GTCPMessage CreatMsg<TCS, TSC>(TCS cs, TSC sc, bool isWattingUI, Action<GTCPMessage> successCallback, Action timeoutCB = null)
            where TCS : IProtoObject where TSC : IProtoObject
        {
            return CreatMsg((IProtoObject)cs, (IProtoObject)sc, isWattingUI, successCallback, timeoutCB);
        }

        public void SetSCCallback(Action<GTCPMessage> sccallback)
        {
            callback = sccallback;
        }

        public void SetTimeoutCallback(Action timeoutCallback)
        {
            this.timeoutCallback = timeoutCallback;
        }

        public void SendMessage()
        {
            // Repeated calls do nothing, so one instance is sent once; create a new message to
            // resend.
            if (_hasSend)
            {
                return;
            }
            _hasSend = true;
            if (_isShowWaiting && needReponse)
            {
                Manager.ShowWaiting(1f);
            }

            // Set timeout before this call. With the default 10 and 3.0 s of real time elapsed,
            // the deadline is 13.0.
            __timeoutTime = UnityEngine.Time.realtimeSinceStartup + timeout;
            TCP.SendMessage(this);
        }

        public void OnReceive()
        {
            if (_isShowWaiting && needReponse)
            {
                Manager.HideWaiting();
            }
            if (callback != null)
            {
                try
                {
                    callback(this);
                }
                catch (Exception e)
                {
                    Debug.LogError("GTCPMessage callback error. e = " + e);
                }

                // Cleared after running, so a second response does not repeat the callback.
                callback = null;
            }
        }

        public void OnTimeout()
        {
            // Hides the indicator under the same condition that showed it in SendMessage, keeping
            // show and hide paired.
            if (_isShowWaiting && needReponse)
            {
                Manager.HideWaiting();
            }
            if (timeoutCallback != null)
            {
                try
                {
                    timeoutCallback();
                }
                catch (Exception e)
                {
                    Debug.LogError("GTCPMessage timeoutCallback error. e = " + e);
                }
                timeoutCallback = null;
            }
        }

        public IProtoObject GetSCProtoB()
        {
            return _response;
        }
    }
}
