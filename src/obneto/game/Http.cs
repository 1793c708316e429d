using System;
using obneto.game;
using System.Collections;
using UnityEngine;

namespace obneto.game{
	public class Http
	{
		public string url;
		public obneto.Http www;
		public string request;
				
		public bool isDone;
		public bool isSuccess;
		public string error;
		public int timeout;
		public bool isTimeout;
		
		public System.Action<Http> callback;
		public System.Action<Http> successCallback;
		public System.Action<Http> failCallback;
		
		public Http(string url){
			this.url = url;
			www = null;
			request = null;

			isDone = false;
			isSuccess = false;
			error = string.Empty;
			timeout = 5;//5sec
			isTimeout = false;
			callback = null;
			successCallback = null;
			failCallback = null;
		}
		
		internal Http Start()
		{
			this.isDone = false;
			this.isSuccess = false;
			this.error = string.Empty;
			this.isTimeout = false;
			
			Scheduler.StartCoroutin(this.DoStart());
			return this;
		}
		public void SetCallback(System.Action<Http> success, System.Action<Http> fail)
		{
			this.successCallback = success;
			this.failCallback = fail;
		}
		
		internal IEnumerator DoStart()
		{
			// The request is created when the coroutine first runs, so url and request must be set
			// before Start.
			this.www  = new obneto.Http(this.url, this.request) ;
			long time = GetTimeStamp();
			
			bool isRun = true;
			// Each frame the loop stops when the request finishes, or when the whole-second
			// timestamps differ by timeout or more. With timeout 5, a request started at stamp 100
			// times out once the stamp reaches 105. Rounding to seconds lets the real wait vary by
			// up to about a second.
			while (isRun) {
				if (this.www.isDone)
				{
					isRun = false;
				}
				else if ( this.GetTimeStamp() - time >= timeout )
				{
					isRun = false;
					this.isTimeout = true;
				}
				yield return null;
			}
			
			this.isDone = true;
			string error = this.www.error;
			// A timeout takes precedence over the request's own error text. In all three branches
			// callback runs after the success or fail callback.
			if (this.isTimeout)//time out
			{
				this.isSuccess = false;
				this.error = "http timeout";
				
				if(this.failCallback != null)
				{
					this.failCallback(this);
				}
			}
			else if(string.IsNullOrEmpty(error))
			{
				this.isSuccess = true;
				if(this.successCallback != null)
				{
					this.successCallback(this);
				}
			}
			else
			{
				this.isSuccess = false;
				this.error = error;
				if(this.failCallback != null)
				{
					this.failCallback(this);
				}
				
			}
			if(this.callback != null)
			{
				this.callback(this);
			}
		}

		
		internal float GetProgress()
		{
			if (this.www != null) {
				return www.progress;
			}
			return 0;
		}
		
		/// <summary>
		/// Returns seconds, or milliseconds, since the Unix epoch in UTC, rounded by
		/// Convert.ToInt64.
		/// </summary>
		private long GetTimeStamp( bool isSeconds = true)
		{
			TimeSpan span = DateTime.UtcNow - new DateTime( 1970, 1, 1 );
			long stamp;
			if (isSeconds)
			{
				stamp = Convert.ToInt64(span.TotalSeconds);
			}
			else
			{
				stamp = Convert.ToInt64(span.TotalMilliseconds);
			}
			return stamp;
		}
	}
}
