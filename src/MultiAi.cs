using System;

/// <summary>
/// An AI player the server gives for matchmaking.
/// </summary>
[Serializable]
public class MultiAi
{
	public string nickname;
	public int exp;
	public int icon;
}
