/*
 * Implements the Java listener interface named in Utils as a proxy and relays finish and error
 * callbacks to an ISDKListener.
 */
using UnityEngine;
using SDK.Common;
namespace SDK.Android
{
	internal class SDKListener : AndroidJavaProxy
	{
		private ISDKListener listener;

		internal SDKListener (ISDKListener listener) : base(Utils.SDKListenerClassName)
		{
			this.listener = listener;
		}

		/// <summary>
		/// Java reaches these through AndroidJavaProxy by method name, so the names must match the
		/// Java interface.
		/// </summary>
		private void onFinish (int intfinish, string str)
		{
			listener.onFinish (intfinish, str);
		}

		private void onError (string str)
		{
			listener.onError (str);
		}
	}
}
