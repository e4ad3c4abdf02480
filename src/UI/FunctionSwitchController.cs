using Newtonsoft.Json.Linq;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// The server's switches: which modes and buttons are open, the auto-pay and the pay cap, and the
	/// hours between free lottery draws. Until the server answers, everything is open.
	/// </summary>
	public class FunctionSwitchController : MonoBehaviour
	{
		public static FunctionSwitchController instance;

		public bool IsCompetitionModeOpened { get; private set; }
		public bool IsMultiplayerModeOpened { get; private set; }
		public bool IsLotteryOpened { get; private set; }
		public bool IsForceGuide { get; private set; }
		public bool IsAutoPay { get; private set; }
		public bool IsShowGetFreeDiamond { get; private set; }
		public bool IsShowMoreGame { get; private set; }
		public bool IsShowReview { get; private set; }
		public bool IsShowExchange { get; private set; }
		public int MaxPayValue { get; private set; }
		public float FreeGoldLotteryTime { get; private set; }
		public float FreeDiamondLotteryTime { get; private set; }
		public int DynamicSpreeShowType { get; private set; }

		/// <summary>
		/// Which mode the player tried while it was closed: competition or multiplayer.
		/// </summary>
		public bool IsSelectedCompetitionMode { get; set; }

		void Awake()
		{
			instance = this;
			SetSwitches(new JObject());
		}

		public void SetSwitches(JObject switches)
		{
			IsCompetitionModeOpened = (bool?)switches["competition"] ?? true;
			IsMultiplayerModeOpened = (bool?)switches["multiplayer"] ?? true;
			IsLotteryOpened = (bool?)switches["lottery"] ?? true;
			IsForceGuide = (bool?)switches["forceGuide"] ?? false;
			IsAutoPay = (bool?)switches["autoPay"] ?? false;
			IsShowGetFreeDiamond = (bool?)switches["freeDiamond"] ?? false;
			IsShowMoreGame = (bool?)switches["moreGame"] ?? false;
			IsShowReview = (bool?)switches["review"] ?? false;
			IsShowExchange = (bool?)switches["exchange"] ?? true;
			MaxPayValue = (int?)switches["maxPayValue"] ?? int.MaxValue;
			FreeGoldLotteryTime = (float?)switches["freeGoldLotteryHours"] ?? 24f;
			FreeDiamondLotteryTime = (float?)switches["freeDiamondLotteryHours"] ?? 48f;
			DynamicSpreeShowType = (int?)switches["spreeShowType"] ?? 0;
		}
	}
}
