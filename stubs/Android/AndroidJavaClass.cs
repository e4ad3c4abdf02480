// Stand-in for the platform SDK reached through AndroidJavaClass ("com.evlero.billing.BillingManager"):
// device queries answer plain values; billing answers unpaid (DoFail on the BillingManager object a
// few frames later) unless a test's own call to PayNextOrder made it answer paid once; a share
// answers DoShareSuccess; there is no third-party login, video ad, store page or more-games page.
using System;
using UnityEngine;

public class AndroidJavaClass : IDisposable
{
	private const float AnswerDelay = 0.1f;
	private static bool payNext;
	/// <summary>The device's network state; a test may turn it off.</summary>
	public static bool networkConnected = true;
	private readonly string className;

	public AndroidJavaClass(string className) { this.className = className; }
	public void Dispose() { }

	/// <summary>Only for a test: the next billing request answers paid.</summary>
	public static void PayNextOrder() { payNext = true; }

	public void CallStatic(string method, params object[] args) { CallStatic<object>(method, args); }

	public T CallStatic<T>(string method, params object[] args)
	{
		object answer = null;
		switch (method)
		{
			case "getUID": answer = SystemInfo.deviceUniqueIdentifier; break;
			case "channelId": case "cityId": case "provinceId": answer = 0; break;
			case "versionId": case "networkID": answer = 1; break;
			case "isThirdLogin": case "isChineseSimplified": answer = false; break;
			case "isNetworkConnected": answer = networkConnected; break;
			case "versionCode": answer = "1.0.0"; break;
			case "titleName": case "getTalkingDataChannelID": answer = "stand-in"; break;
			case "getPrice": answer = string.Empty; break;
			case "doBilling": case "doMonthBilling":
				bool paid = payNext;
				payNext = false;
				string orderId = (string)args[1];
				Answer(paid ? (method == "doBilling" ? "DoSuccess" : "DoMonthSuccess") : "DoFail", paid && method == "doBilling" ? orderId : null);
				answer = true;
				break;
			case "doShare": Answer("DoShareSuccess", null); break;
			default: Debug.Log(className + "." + method + ": not on this device"); break;
		}
		return answer == null ? default(T) : (T)answer;
	}

	private static void Answer(string message, string argument)
	{
		EngineLoop.Later(AnswerDelay, () => GameObject.Find("BillingManager")?.SendMessage(message, argument, SendMessageOptions.DontRequireReceiver));
	}
}
