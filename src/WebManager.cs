using System;
using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Sends the game's requests to the game server and hands each answer back on a later frame.
/// With no network, or no answer, the callback gets null.
/// </summary>
public class WebManager : MonoBehaviour
{
	public static WebManager Ins;

	public bool isShowLog;

	void Awake()
	{
		Ins = this;
	}

	public void Send(string action, JObject data, Action<JObject> onAnswer)
	{
		StartCoroutine(Request(action, data, onAnswer));
	}

	private IEnumerator Request(string action, JObject data, Action<JObject> onAnswer)
	{
		data["username"] = UserAllInfo.allInfo.username;
		string answer = null;
		if (Interface.isNetworkConnected())
		{
			answer = GameServer.Post(action, data.ToString(Newtonsoft.Json.Formatting.None));
		}
		if (isShowLog)
		{
			Debug.Log("[" + action + "] " + data.ToString(Newtonsoft.Json.Formatting.None) + " => " + answer);
		}
		yield return null;
		if (onAnswer != null)
		{
			onAnswer(string.IsNullOrEmpty(answer) ? null : JObject.Parse(answer));
		}
	}
}
