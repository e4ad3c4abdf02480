namespace UI
{
	/// <summary>
	/// The goals of an event; the number is the server's "type".
	/// </summary>
	public enum EventContentType
	{
		AddUpLogin,
		AddUpRecharge,
		AddUpRechargeGold,
		AddUpCostDiamond,
		AddUpCostGold,
		AddUpExchangeGold,
		AddUpStar,
		MissionEvent,
		DailyMissionEvent,
		UnLockMotor,
		UpdateMaxMotor
	}
}
