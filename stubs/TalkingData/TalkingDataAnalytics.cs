// Stand-in for the analytics service the game reports to: it records each event it is told, in
// the order told, and sends nothing anywhere.
using System.Collections.Generic;

public static class TalkingDataAnalytics
{
	/// <summary>The events told so far, as "Name: arguments".</summary>
	public static readonly List<string> Events = new List<string>();

	private static void Record(string name, params object[] args) { Events.Add(name + ": " + string.Join(", ", args)); }

	public static void CurrencyRequest(string orderId, CostInfo cost) { Record("CurrencyRequest", orderId, cost.payCode, cost.Value); }
	public static void CurrencySuccess(string orderId) { Record("CurrencySuccess", orderId); }
	public static void CurrencyReward(int amount, bool isGold, string reason) { Record("CurrencyReward", amount, isGold ? "gold" : "diamond", reason); }
	public static void ItemPurchase(string item, int count, CostInfo cost = null) { Record("ItemPurchase", item, count, cost == null ? 0 : cost.Value); }
	public static void ItemPurchase(PropType item, int count, CostInfo cost) { Record("ItemPurchase", item, count, cost == null ? 0 : cost.Value); }
	public static void ItemPurchase(PropType item, int count, int price) { Record("ItemPurchase", item, count, price); }
	public static void ItemUse(string item) { Record("ItemUse", item); }
	public static void ItemUse(PropType item) { Record("ItemUse", item); }
	public static void CompletedLevel(LevelData level) { Record("CompletedLevel", level.seasonIndex, level.levelIndex, level.levelType); }
	public static void FailLevel(LevelData level, bool isQuit) { Record("FailLevel", level.seasonIndex, level.levelIndex, level.levelType, isQuit); }
}
