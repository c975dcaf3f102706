// Stand-in for the game's web server (a plain in-memory replacement, not the real server).
// Serves on 127.0.0.1 only the calls the client makes (GameData.server + "/NAME.php?...")
// and answers only the JSON fields the client reads.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServerStandIn {
	public class User {
		public ulong Id;
		public string Secret;
		public string Username;
		public string DeviceId;
		public long Bankroll;		// cents, as the client keeps it
		public long Stars;
		public bool FacebookEnabled;
		public int FacebookPosts;
	}

	public class Tournament {
		public ulong TournamentId { get; set; }
		public string Game { get; set; }
		public string Code { get; set; }
		public string AndroidPackage { get; set; }
		public string IosId { get; set; }
		public int Spins { get; set; }
		public int EntryFee { get; set; }
		public int DurationSeconds { get; set; }
		public DateTime EndsAt;		// UTC; set from DurationSeconds when the server is built
	}

	public class Score {
		public ulong TournamentId;
		public ulong UserId;
		public int Value;
	}

	public class GameServer {
		// PurchaseScript: stars can be bought once the bankroll is at least $3000 (bankroll is in cents);
		// one purchase gives POINTS_PER_GAME (100) stars, what removing ads from one game costs.
		public const long StarsPrice = 300000;
		public const long StarsPerPurchase = 100;

		// The client deposits 10000 itself on an empty bankroll (MobileGameController), so a new user starts at 0.
		public long StartingBankroll = 0;

		// Live state; requests are handled one at a time while holding Lock.
		public readonly object Lock = new object();
		public readonly Dictionary<ulong, User> Users = new Dictionary<ulong, User>();
		public readonly List<Tournament> Tournaments;
		public readonly List<Score> Scores = new List<Score>();	// one per user and tournament: the best submitted
		public int Port { get; private set; }

		// Told each request and its answer (the console of the stand-in's own program; nothing in tests)
		public Action<string> Log;

		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		private readonly Dictionary<string, KeyValuePair<long, string>> challenges = new Dictionary<string, KeyValuePair<long, string>>();
		private ulong nextUserId = 1001;
		private HttpListener listener;
		private Thread thread;

		public GameServer() {
			string tournamentsFile = Path.Combine(AppContext.BaseDirectory, "tournaments.json");
			JsonSerializerOptions options = new JsonSerializerOptions();
			options.PropertyNameCaseInsensitive = true;
			options.ReadCommentHandling = JsonCommentHandling.Skip;
			Tournaments = JsonSerializer.Deserialize<List<Tournament>>(File.ReadAllText(tournamentsFile), options);
			foreach (Tournament t in Tournaments)
				t.EndsAt = DateTime.UtcNow.AddSeconds(t.DurationSeconds);
		}

		public static int FreePort() {
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		// Starts serving on http://127.0.0.1:port/ (port 0: a free port); Port tells which.
		public void Start(int port) {
			Port = port == 0 ? FreePort() : port;
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			listener.Start();
			thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop() {
			if (listener == null)
				return;
			listener.Close();
			thread.Join();
			listener = null;
		}

		public string Url {
			get { return "http://127.0.0.1:" + Port; }
		}

		private void Serve() {
			while (true) {
				HttpListenerContext ctx;
				try {
					ctx = listener.GetContext();
				}
				catch (Exception) {
					return;
				}
				string type = "application/json";
				string body;
				try {
					lock (Lock)
						body = Handle(ctx.Request.Url.AbsolutePath.Trim('/'), ctx.Request.QueryString, ref type);
					if (body == null) {
						ctx.Response.StatusCode = 404;
						body = Json(new { status = "not found" });
					}
				}
				catch (Exception) {
					ctx.Response.StatusCode = 500;
					body = Refused();
				}
				if (Log != null)
					Log(ctx.Request.Url.PathAndQuery + " -> " + (body.Length > 120 ? body.Substring(0, 120) + "..." : body));
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				ctx.Response.ContentType = type + "; charset=utf-8";
				ctx.Response.ContentLength64 = bytes.Length;
				try {
					ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
					ctx.Response.Close();
				}
				catch (Exception) {
				}
			}
		}

		private string Handle(string path, NameValueCollection q, ref string type) {
			switch (path) {
			case "register.php":
				return Register(q);
			case "account_info.php": {
				User u = FindUser(q["uid"], q["secret"]);
				if (u == null)
					return Json(new { success = 0 });
				return Json(new { success = 1, facebookEnabled = u.FacebookEnabled ? 1 : 0, bankroll = u.Bankroll });
			}
			case "update_bankroll.php":
			case "update_stars.php": {
				User u = FindUser(q["uid"], q["secret"]);
				long delta;
				if (!long.TryParse(q["delta"], NumberStyles.AllowLeadingSign, Inv, out delta))
					return Refused();
				string answer = Signed(u, path, q, delta.ToString(Inv));
				if (answer != null)
					return answer;
				if (path == "update_stars.php") {
					u.Stars = Math.Max(0, u.Stars + delta);
					return Json(new { status = "ok", stars = u.Stars });
				}
				u.Bankroll = Math.Max(0, u.Bankroll + delta);
				return Json(new { status = "ok", bankroll = u.Bankroll });
			}
			case "buy_stars.php": {
				User u = FindUser(q["uid"], q["secret"]);
				string answer = Signed(u, path, q, "");
				if (answer != null)
					return answer;
				if (u.Bankroll < StarsPrice)
					return Json(new { status = "insufficient bankroll" });
				u.Bankroll -= StarsPrice;
				u.Stars += StarsPerPurchase;
				return Json(new { status = "ok", stars = u.Stars, bankroll = u.Bankroll });
			}
			case "submit_tournament_score.php": {
				User u = FindUser(q["uid"], q["secret"]);
				int score;
				ulong tid;
				if (!int.TryParse(q["score"], NumberStyles.AllowLeadingSign, Inv, out score)
						|| !ulong.TryParse(q["tournamentId"], NumberStyles.None, Inv, out tid) || FindTournament(tid) == null)
					return Refused();
				string answer = Signed(u, path, q, score.ToString(Inv));
				if (answer != null)
					return answer;
				Score s = Scores.Find(x => x.TournamentId == tid && x.UserId == u.Id);
				if (s == null)
					Scores.Add(new Score { TournamentId = tid, UserId = u.Id, Value = score });
				else
					s.Value = Math.Max(s.Value, score);
				return Json(new { status = "ok" });
			}
			case "set_username.php": {
				User u = FindUser(q["uid"], q["secret"]);
				string name = (q["username"] ?? "").Trim();
				if (u == null || name.Length == 0)
					return Refused();
				u.Username = name;
				return Json(new { status = "ok" });
			}
			case "tournament_list.php":
				return Json(Tournaments.Select(t => new {
					tournamentId = t.TournamentId, game = t.Game, code = t.Code,
					androidPackage = t.AndroidPackage, iosId = t.IosId, spins = t.Spins,
					entries = Ranking(t.TournamentId).Count, entryFee = t.EntryFee,
					timeRemaining = (int)Math.Floor((t.EndsAt - DateTime.UtcNow).TotalSeconds),
					entered = Scores.Exists(s => s.TournamentId == t.TournamentId && s.UserId.ToString(Inv) == q["uid"]) ? 1 : 0
				}));
			case "tournament_detail.php": {
				Tournament t = FindTournament(q["tid"]);
				if (t == null)
					return Refused();
				return Json(new { spins = t.Spins, entryFee = t.EntryFee });
			}
			case "tournament_scores.php":
				return TournamentScores(q);
			case "facebook/post.php": {
				User u = FindUser(q["userId"], q["secret"]);
				if (u == null || !u.FacebookEnabled)
					return Refused();
				u.FacebookPosts++;
				return Json(new { status = "ok" });
			}
			case "facebook/signin.php":
			case "facebook/disable.php": {
				type = "text/html";
				User u = FindUser(q["userId"], q["secret"]);
				if (u == null)
					return "<html><body><p>Unknown user.</p></body></html>";
				u.FacebookEnabled = path == "facebook/signin.php";
				return "<html><body><p>Facebook " + (u.FacebookEnabled ? "enabled" : "disabled") + " for "
					+ WebUtility.HtmlEncode(u.Username) + ". You can return to the game.</p></body></html>";
			}
			}
			return null;
		}

		// register.php?secret=&uid=DEVICE_ID&type= : a new user with a new secret.
		private string Register(NameValueCollection q) {
			User u = new User();
			u.Id = nextUserId++;
			u.Secret = RandomString(16);
			u.Username = "Player" + u.Id.ToString(Inv);
			u.DeviceId = q["uid"] ?? "";
			u.Bankroll = StartingBankroll;
			Users[u.Id] = u;
			return Json(new { userId = u.Id, username = u.Username, secret = u.Secret });
		}

		private string TournamentScores(NameValueCollection q) {
			Tournament t = FindTournament(q["tid"]);
			if (t == null)
				return Refused();
			List<Score> ranking = Ranking(t.TournamentId);
			// the client reads element 0 of the list, and takes one entry with an empty name for "no scores"
			object top = ranking.Count == 0
				? (object)new[] { new { name = "", score = 0 } }
				: ranking.Take(10).Select(s => new { name = Users.ContainsKey(s.UserId) ? Users[s.UserId].Username : "", score = s.Value });
			int place = ranking.FindIndex(s => s.UserId.ToString(Inv) == q["uid"]);	// 0-based, -1: no score
			int totalPrize = ranking.Count * t.EntryFee;	// the entry fees, all to the leader
			return Json(new { topScores = top, place, entries = ranking.Count, prize = place == 0 ? totalPrize : 0, totalPrize });
		}

		// Two-step signed call. Without t and a: remember a challenge (t, c) for this user and call, answer it.
		// With them: the remembered challenge is spent, and a must be md5(c + (t - 7) + signedData + userId + deviceId).
		// Returns null when the change may be applied, otherwise the answer to send.
		private string Signed(User u, string call, NameValueCollection q, string signedData) {
			if (u == null)
				return Refused();
			string key = u.Id.ToString(Inv) + "/" + call;
			if (q["t"] == null && q["a"] == null) {
				long t = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				string c = RandomString(16);
				challenges[key] = new KeyValuePair<long, string>(t, c);
				return Json(new { t, c });
			}
			KeyValuePair<long, string> ch;
			if (!challenges.Remove(key, out ch) || q["t"] != ch.Key.ToString(Inv))
				return Refused();
			string expected = Md5(ch.Value + (ch.Key - 7).ToString(Inv) + signedData + u.Id.ToString(Inv) + u.DeviceId);
			return q["a"] == expected ? null : Json(new { status = "bad signature" });
		}

		// The same hex string as the client's Util.Md5Sum: md5 of the UTF-8 bytes, lower-case hex.
		public static string Md5(string s) {
			return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(s)));
		}

		private User FindUser(string uid, string secret) {
			ulong id;
			User u;
			if (!ulong.TryParse(uid, NumberStyles.None, Inv, out id) || !Users.TryGetValue(id, out u) || u.Secret != secret)
				return null;
			return u;
		}

		private Tournament FindTournament(string tid) {
			ulong id;
			return ulong.TryParse(tid, NumberStyles.None, Inv, out id) ? FindTournament(id) : null;
		}

		private Tournament FindTournament(ulong id) {
			return Tournaments.Find(t => t.TournamentId == id);
		}

		// The tournament's scores, best first (ties: first submitted first).
		private List<Score> Ranking(ulong tid) {
			return Scores.Where(s => s.TournamentId == tid).OrderByDescending(s => s.Value).ToList();
		}

		private static string RandomString(int n) {
			const string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
			char[] c = new char[n];
			for (int i = 0; i < n; i++)
				c[i] = letters[RandomNumberGenerator.GetInt32(letters.Length)];
			return new string(c);
		}

		private static string Refused() {
			return Json(new { status = "error" });
		}

		private static string Json(object o) {
			return JsonSerializer.Serialize(o);
		}
	}
}
