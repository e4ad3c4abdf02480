// Stand-in for the game's server: takes each request that the game's WebManager posts (an action
// and a JSON body) and answers with the codes and JSON shapes the game parses. Players (accounts,
// balances, reward dates, claims, used codes and contact details), competition results and orders
// are kept in Server.json under the engine's persistentDataPath, read at the first request and
// written when they change; verification codes live for the run. A player's nickname is the name
// of the email account, so guests have none. The catalogue (switches, notices, events, bundles,
// ads, competitions, gift codes, multiplayer rewards, AI players, leaderboard players) is seeded
// from ServerSeed.json beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Post answers each request in a fixed order: it opens the server on first use, finds or creates
/// the player for the body's username (a missing name maps to the empty key), lets Handle pick the
/// answer by action name, then serializes players, accounts, orders and results and writes the
/// state file only when that text differs from what was last read or written. Handle finds an
/// account's owner through accounts, which maps an account name to a player key, so registering
/// creates a player keyed "account-" plus the account, while binding points the account at the
/// asking player. Competition results are kept per actId and keyed by username, keeping each
/// player's lowest time, and saved results are restored only for competitions still in the seed.
/// Event and competition times are hours added to the start time taken in Open, and Now advances
/// with the engine's realtimeSinceStartup, so competitions finish as frames pass. Unknown actions
/// answer with the InvalidCode value.
/// </summary>
public static class GameServer
{
	private const int Ok = 10000, LoginOk = 10003, Exists = 10003, NoAccount = 10010, WrongPassword = 10011;
	private const int ResetNoAccount = 10013, WrongCode = 10014, MailNoAccount = 10015, CodeExpired = 10018, InvalidCode = 10017;

	private class Player
	{
		public string username, account, password, nickname = string.Empty;
		public int iconID, exe, gold = 500, diamond = 20, loginCount, getrwdyear, getrwdweek, getrwdday;
		public bool isMonthAvailable = true;
		public JObject saved = new JObject();
		public JObject contact;
		public HashSet<string> usedCodes = new HashSet<string>();
		public HashSet<int> claimed = new HashSet<int>();
	}

	private class Result { public string nickName; public int motorId; public float recordTime; }

	private static JObject seed;
	private static readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
	private static readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
	private static readonly Dictionary<string, string> mailedCodes = new Dictionary<string, string>();
	private static readonly HashSet<string> orders = new HashSet<string>();
	private static readonly Dictionary<int, Dictionary<string, Result>> results = new Dictionary<int, Dictionary<string, Result>>();
	private static readonly System.Random random = new System.Random();
	private static string written;

	/// <summary>What the server keeps between its starts.</summary>
	private class State
	{
		public Dictionary<string, Player> players = new Dictionary<string, Player>();
		public Dictionary<string, string> accounts = new Dictionary<string, string>();
		public HashSet<string> orders = new HashSet<string>();
		public Dictionary<int, Dictionary<string, Result>> results = new Dictionary<int, Dictionary<string, Result>>();
	}

	private static string StateFile { get { return Path.Combine(Application.persistentDataPath, "Server.json"); } }

	/// <summary>Drops what is in memory: the next request reads the seed and the state file again, as a new start.</summary>
	public static void Reset()
	{
		seed = null;
		players.Clear(); accounts.Clear(); mailedCodes.Clear(); orders.Clear(); results.Clear();
	}

	private static JObject Seed
	{
		get
		{
			if (seed == null) Open();
			return seed;
		}
	}

	/// <summary>The server starts: its clock, the seed, then what it kept from before.</summary>
	private static void Open()
	{
		startTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		startFrameTime = UnityEngine.Time.realtimeSinceStartup;
		seed = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerSeed.json")));
		foreach (JObject comp in seed["competitions"])
		{
			Dictionary<string, Result> entries = results[(int)comp["actId"]] = new Dictionary<string, Result>();
			foreach (JObject r in comp["results"]) entries["seed-" + r["nickName"]] = r.ToObject<Result>();
		}
		written = File.Exists(StateFile) ? File.ReadAllText(StateFile) : null;
		State saved = written == null ? new State() : JsonConvert.DeserializeObject<State>(written);
		foreach (KeyValuePair<string, Player> p in saved.players) players[p.Key] = p.Value;
		foreach (KeyValuePair<string, string> a in saved.accounts) accounts[a.Key] = a.Value;
		orders.UnionWith(saved.orders);
		foreach (KeyValuePair<int, Dictionary<string, Result>> r in saved.results)
			if (results.ContainsKey(r.Key)) foreach (KeyValuePair<string, Result> e in r.Value) results[r.Key][e.Key] = e.Value;
	}

	/// <summary>Answers one request: the action's name and its JSON body; a change is written to the state file.</summary>
	public static string Post(string action, string body)
	{
		if (seed == null) Open();
		JObject req = JObject.Parse(body);
		JObject answer = Handle(action, req, PlayerOf((string)req["username"]));
		string state = JsonConvert.SerializeObject(new State { players = players, accounts = accounts, orders = orders, results = results }, Formatting.Indented);
		if (state != written)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(StateFile, written = state);
		}
		return answer.ToString(Formatting.None);
	}

	private static Player PlayerOf(string username)
	{
		Player p;
		if (!players.TryGetValue(username ?? string.Empty, out p)) players[username ?? string.Empty] = p = new Player { username = username };
		return p;
	}

	private static JObject Code(int code) { return new JObject { { "code", code } }; }

	private static JObject WithUser(int code, Player p)
	{
		GregorianCalendar gc = new GregorianCalendar();
		DateTime now = DateTime.Now;
		JObject user = JObject.FromObject(p);
		foreach (string key in new[] { "saved", "contact", "usedCodes", "claimed", "password", "gold", "diamond" }) user.Remove(key);
		user["loginYear"] = gc.GetYear(now);
		user["loginWeekOfYear"] = gc.GetWeekOfYear(now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
		user["loginDayOfWeek"] = now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek;
		JObject answer = Code(code);
		answer["user"] = user;
		return answer;
	}

	private static JObject Handle(string action, JObject req, Player p)
	{
		string account = (string)req["account"];
		Player owner = account != null && accounts.ContainsKey(account) ? players[accounts[account]] : null;
		switch (action)
		{
			case "CheckUsername":
			case "QuickLoginAccount":
				return WithUser(action == "CheckUsername" ? Ok : LoginOk, p);
			case "ThirdLogin":
				return WithUser(LoginOk, PlayerOf((string)req["uid"]));
			case "LoginAccount":
				if (owner == null) return Code(NoAccount);
				return owner.password != (string)req["password"] ? Code(WrongPassword) : WithUser(LoginOk, owner);
			case "RegistAccount":
				if (owner != null) return Code(Exists);
				owner = PlayerOf("account-" + account);
				owner.account = account;
				owner.password = (string)req["password"];
				owner.nickname = account.Split('@')[0];
				accounts[account] = owner.username;
				return WithUser(Ok, owner);
			case "BindingAccount":
				if (owner != null) return Code(Exists);
				p.account = account;
				p.password = (string)req["password"];
				p.nickname = account.Split('@')[0];
				accounts[account] = p.username;
				return WithUser(Ok, p);
			case "GetVerificationCode":
				if (owner == null) return Code(MailNoAccount);
				mailedCodes[account] = random.Next(100000, 1000000).ToString();
				Debug.Log("mail to " + account + ": verification code " + mailedCodes[account]);
				return Code(Ok);
			case "UpdatePassword":
				if (owner == null) return Code(ResetNoAccount);
				if (!mailedCodes.ContainsKey(account) || mailedCodes[account] != (string)req["code"]) return Code(WrongCode);
				mailedCodes.Remove(account);
				owner.password = (string)req["password"];
				return WithUser(Ok, owner);
			case "GetNickName":
				return new JObject { { "code", Ok }, { "nickname", p.nickname } };
			case "SaveUser":
				foreach (JProperty prop in req.Properties().Where(x => x.Name != "username")) p.saved[prop.Name] = prop.Value;
				if (req["gold"] != null) p.gold = (int)req["gold"];
				if (req["diamond"] != null) p.diamond = (int)req["diamond"];
				if (req["g"] != null) p.gold = (int)req["g"];
				if (req["d"] != null) p.diamond = (int)req["d"];
				return Code(Ok);
			case "LoginCountChange":
				p.loginCount = (int)req["loginCount"];
				p.getrwdyear = (int)req["getrwdyear"];
				p.getrwdweek = (int)req["getrwdweek"];
				p.getrwdday = (int)req["getrwdday"];
				return Code(Ok);
			case "ReportOrder":
				orders.Add((string)req["orderId"]);
				return Code(Ok);
			case "QueryOrder":
				return Code(orders.Contains((string)req["orderId"]) ? Ok : InvalidCode);
			case "CheckMonthSpree":
				p.isMonthAvailable = false;
				return new JObject { { "code", Ok }, { "isMonthAvailable", false }, { "diamond", Seed["monthCardDiamond"] } };
			case "GetLoginData":
				return new JObject { { "code", Ok }, { "switches", Seed["switches"] }, { "notices", Seed["notices"] }, { "events", Events() } };
			case "GetSpreeInfo":
				JObject ads = (JObject)Seed["ads"].DeepClone();
				foreach (JProperty ad in ads.Properties())
					ad.Value["url"] = ((string)ad.Value["url"]).Replace("{base}", "file://" + AppContext.BaseDirectory);
				return new JObject { { "code", Ok }, { "sprees", Seed["sprees"] }, { "showPoints", Seed["showPoints"] }, { "ads", ads } };
			case "GetCompetitionInfo":
				return new JObject { { "code", Ok }, { "competitions", new JArray(Competitions(p)) } };
			case "GetNewComp":
				JObject newest = Competitions(p).Where(c => (int)c["isFinish"] == 0).OrderByDescending(c => (int)c["actId"]).FirstOrDefault();
				return new JObject { { "code", Ok }, { "newComp", newest == null ? string.Empty : newest["actId"].ToString() } };
			case "GetMyRanking":
				return Ranking((int)req["actId"], p);
			case "PostCompetitionInfo":
				Dictionary<string, Result> entries = results[(int)req["actId"]];
				Result best;
				float time = (float)req["recordTime"];
				if (!entries.TryGetValue(p.username, out best) || time < best.recordTime)
					entries[p.username] = new Result { nickName = p.nickname, motorId = (int)req["motorId"], recordTime = time };
				return Code(Ok);
			case "GetCompetitionReward":
				return CompetitionRewards(p);
			case "GetAward":
				p.claimed.Add((int)req["actId"]);
				return Code(Ok);
			case "GetTelAndAddress":
				JObject contact = p.contact ?? new JObject { { "phone", "" }, { "address", "" }, { "qq", "" } };
				contact["nickname"] = p.nickname;
				return new JObject { { "code", Ok }, { "contact", contact } };
			case "PostTelAndAddress":
				p.contact = new JObject { { "phone", req["phone"] }, { "address", req["address"] }, { "qq", req["qq"] } };
				return Code(Ok);
			case "PostExchangeCode":
				return Exchange((string)req["code"], p);
			case "GetMultiRewardInfo":
				return new JObject { { "code", Ok }, { "classic", Seed["multiRewards"]["classic"] }, { "knockout", Seed["multiRewards"]["knockout"] },
					{ "playerCount", Seed["onlinePlayers"] } };
			case "GetMultiAi":
				JArray ai = new JArray(Seed["aiPlayers"].OrderBy(x => random.Next()).Take(7));
				return new JObject { { "code", Ok }, { "ai", ai } };
			case "GetRankList":
				return RankList(p);
			default:
				return Code(InvalidCode);
		}
	}

	private static long startTime;
	private static float startFrameTime;

	/// <summary>The server's clock runs with the game's frames, from when the server started.</summary>
	private static long Now { get { return startTime + (long)(UnityEngine.Time.realtimeSinceStartup - startFrameTime); } }

	/// <summary>Event times in the seed are hours from the server's start.</summary>
	private static JArray Events()
	{
		JArray events = new JArray();
		foreach (JObject e in Seed["events"])
		{
			JObject copy = (JObject)e.DeepClone();
			copy["startTime"] = startTime + (long)((float)e["startHours"] * 3600);
			copy["finishTime"] = startTime + (long)((float)e["finishHours"] * 3600);
			events.Add(copy);
		}
		return events;
	}

	/// <summary>Competitions end a number of hours after the server's start.</summary>
	private static List<JObject> Competitions(Player p)
	{
		List<JObject> list = new List<JObject>();
		foreach (JObject comp in Seed["competitions"])
		{
			JObject copy = (JObject)comp.DeepClone();
			copy.Remove("results");
			long finishTime = startTime + (long)((float)comp["finishHours"] * 3600);
			copy["finishTime"] = finishTime;
			copy["isFinish"] = Now >= finishTime ? 1 : 0;
			Dictionary<string, Result> entries = results[(int)comp["actId"]];
			copy["playerNum"] = entries.Count;
			copy["isFirst"] = entries.Count > 0 && entries.Values.Min(r => r.recordTime) == (entries.ContainsKey(p.username) ? entries[p.username].recordTime : -1) ? 1 : 0;
			list.Add(copy);
		}
		return list;
	}

	private static List<KeyValuePair<string, Result>> Ordered(int actId)
	{
		return results[actId].OrderBy(r => r.Value.recordTime).ToList();
	}

	private static JObject Ranking(int actId, Player p)
	{
		List<KeyValuePair<string, Result>> ordered = Ordered(actId);
		JArray rows = new JArray();
		for (int i = 0; i < ordered.Count && i < 10; i++)
			rows.Add(new JObject { { "nickName", ordered[i].Value.nickName }, { "motorId", ordered[i].Value.motorId }, { "ranking", i + 1 }, { "recordTime", ordered[i].Value.recordTime } });
		int mine = ordered.FindIndex(r => r.Key == p.username);
		return new JObject { { "code", Ok }, { "ranking", mine + 1 }, { "recordTime", mine < 0 ? 0f : ordered[mine].Value.recordTime }, { "results", rows } };
	}

	/// <summary>
	/// The rewards of the finished competitions the player ran: the finish reward (ranking 0) and
	/// each top-N reward the player's rank reaches, when its condition holds.
	/// </summary>
	private static JObject CompetitionRewards(Player p)
	{
		JArray rewards = new JArray(), finished = new JArray();
		foreach (JObject comp in Seed["competitions"])
		{
			int actId = (int)comp["actId"];
			List<KeyValuePair<string, Result>> ordered = Ordered(actId);
			int rank = ordered.FindIndex(r => r.Key == p.username) + 1;
			if (Now < startTime + (long)((float)comp["finishHours"] * 3600) || rank == 0) continue;
			finished.Add(new JObject { { "actId", actId }, { "actMap", comp["actMap"] }, { "actName", comp["actName"] }, { "isGetReward", p.claimed.Contains(actId) } });
			float time = ordered[rank - 1].Value.recordTime;
			foreach (JObject award in comp["award"])
			{
				int ranking = (int)award["ranking"], condition = (int)award["condition"];
				bool reached = ranking == 0 || rank <= ranking;
				if (condition == 1) reached &= rank == 1;
				if (condition == 2) reached &= time <= float.Parse((string)award["timebefore"], CultureInfo.InvariantCulture);
				if (reached)
					rewards.Add(new JObject { { "actid", actId }, { "awardtype", award["awardtype"] }, { "awardcount", award["awardcount"] },
						{ "actmap", comp["actMap"] }, { "actname", comp["actName"] } });
			}
		}
		return new JObject { { "code", Ok }, { "rewards", rewards }, { "finished", finished } };
	}

	private static JObject Exchange(string code, Player p)
	{
		JObject gift = (JObject)Seed["giftCodes"][code];
		if (gift == null || p.usedCodes.Contains(code)) return Code(InvalidCode);
		if ((bool)gift["expired"]) return Code(CodeExpired);
		p.usedCodes.Add(code);
		return new JObject { { "code", Ok }, { "data", new JObject { { "exchangeRewardsArray", gift["rewards"] } } } };
	}

	/// <summary>
	/// Two boards: diamonds of the seeded players and this player, and the times of the newest
	/// competition.
	/// </summary>
	private static JObject RankList(Player p)
	{
		List<JObject> rich = Seed["rankPlayers"].Cast<JObject>().Select(x => (JObject)x.DeepClone()).ToList();
		rich.Add(new JObject { { "n", p.nickname }, { "i", p.iconID }, { "t", p.diamond }, { "e", p.exe }, { "me", true } });
		rich = rich.OrderByDescending(x => (int)x["t"]).ToList();
		JObject diamondBoard = new JObject { { "type", 1 }, { "desc", Seed["rankTitles"][0] },
			{ "user", new JObject { { "k", rich.FindIndex(x => x["me"] != null) + 1 }, { "t", p.diamond } } },
			{ "rank", new JArray(rich.Take(10).Select(x => new JObject { { "n", x["n"] }, { "i", x["i"] }, { "t", x["t"] }, { "e", x["e"] } })) } };
		JObject comp = Seed["competitions"].Cast<JObject>().OrderByDescending(c => (int)c["actId"]).First();
		List<KeyValuePair<string, Result>> ordered = Ordered((int)comp["actId"]);
		int mine = ordered.FindIndex(r => r.Key == p.username);
		JObject compBoard = new JObject { { "type", 2 }, { "desc", comp["actName"] },
			{ "user", new JObject { { "k", mine + 1 }, { "m", mine < 0 ? 0 : ordered[mine].Value.motorId }, { "r", mine < 0 ? 0f : ordered[mine].Value.recordTime } } },
			{ "rank", new JArray(ordered.Take(10).Select(r => new JObject { { "n", r.Value.nickName }, { "m", r.Value.motorId }, { "r", r.Value.recordTime } })) } };
		return new JObject { { "code", Ok }, { "ranks", new JObject { { "1", diamondBoard }, { "2", compBoard } } } };
	}
}
