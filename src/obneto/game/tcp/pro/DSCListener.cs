/*
 * Typed receive endpoint for one protobuf message type: Receive casts an incoming IProtoObject to
 * T and routes it through OnReceive to a callback that fires a set number of times. SetCallback
 * can also arm a timeout, which stamps a deadline and registers the listener with TCP. Timeout, or
 * the last counted callback, clears both. Set timeout before SetCallback, because the deadline is
 * computed when the timeout callback is armed.
 */
using UnityEngine;
using System;

namespace obneto.game.tcp.pro
{
    public abstract class DSCListener<T> : DSCListener where T : ProtoBuf.IProtoObject, new() 
    {
        public abstract uint p_msgId { get; }
        public abstract string p_typeName { get; }
        public Type p_type { get; set; }

        public ProtoBuf.IProtoObject NewReceive()
        {
            return new T();
        }

        private Action<T> _ls_callback;
        private int _ls_times = 0;

        public void ClearCallback()
        {
            _ls_callback = null;
            _ls_times = 0;
            ClearTimeoutCallback();
        }

        /// <summary>
        /// A zero count is rejected. A negative count never reaches the decrement in
        /// ExecuteCallback, so the callback stays until it is cleared or times out.
        /// </summary>
        public void SetCallback(Action<T> callback, int times, Action timeoutCallback = null)
        {
            if (times == 0)
            {
                throw new Exception("callback times == 0?");
            }

            _ls_callback = callback;
            _ls_times = times;
            if (timeoutCallback != null)
            {
                SetTimeoutCallback(timeoutCallback);
            }
        }

        private void ExecuteCallback(T obj)
        {
            if (_ls_callback != null)
            {
                _ls_callback(obj);

                // With times 2, the first message leaves 1. The second reaches 0 and clears the
                // callback and any pending timeout.
                if (_ls_times >= 0)
                {
                    if ((--_ls_times) <= 0)
                        ClearCallback();
                }                
            }
        }

        public void Receive(ProtoBuf.IProtoObject obj)
        {
            // The cast throws InvalidCastException if obj is not a T.
            OnReceive((T)obj);
        }

        public virtual void OnReceive(T obj)
        {
            ExecuteCallback(obj);
        }

        public int fastWaitId
        {
            get;
            set;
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

        private float __timeoutTime = 0;

        public float _timeoutTime
        {
            get { return __timeoutTime; }
        }

        public void Timeout()
        {
            if (_ls_timeoutCallback != null)
            {
                _ls_timeoutCallback();
                _ls_timeoutCallback = null;
            }

            ClearCallback();
        }

        private Action _ls_timeoutCallback;

        void SetTimeoutCallback(Action timeoutCallback)
        {
            if (timeoutCallback != null)
            {
                _ls_timeoutCallback = timeoutCallback;
                // The deadline uses real time, so it keeps running while Time.timeScale is zero.
                // For example, arming at 5.0 s with the default 10 gives 15.0.
                __timeoutTime = UnityEngine.Time.realtimeSinceStartup + this._timeOut;
                TCP.AddWaitDSCMessage(this);
            }
        }

        void ClearTimeoutCallback()
        {
            // This unregisters from TCP only when a timeout was armed, matching the registration
            // in SetTimeoutCallback.
            if (_ls_timeoutCallback != null)
            {
                TCP.ClearWaitDSCMessage(this);
                _ls_timeoutCallback = null;
            }
        }
    }
}
