// Stand-in for the game's HTTP server: speaks the game's protocol and keeps players, games and scores in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace StandInServer
{
	public class Server : IDisposable
	{
		const string DATE = "yyyy-MM-dd HH:mm:ss";
		// The private half of NetController.serverKeys[0].
		const string SERVER_KEY = "<RSAKeyValue><Modulus>66MPsoPY/wk02w7s/NXgiLJKxVXcrtzi2De67qH8Gh9BBqHWA6k4SNFAy3LsphIGNUtSX3TATgz9aXUChSqjHQy3meO3AU6MRWWXfApDlKjbUPbUJg9dX7l8TMJf9yh6jlVC/8l7SDgpoi1L+LO4gDJu2+7CyuRcrNpHIBjHx+8=</Modulus><Exponent>AQAB</Exponent><P>+NIE80BRfZalo4i5QvRZmlYi9gVJxNZR7bxd3NIsKTeUrXf66TBY1+p+MnrRbqazqURwveUwD4OCxWjEFrl6dQ==</P><Q>8m+or4R5KdeKZgw3iGn7SmZxZ0fZTjwBfkBpkBC/CgkDr/WCdgkIJHgfXcrBHMZS2XwrWwnC6vgliM0ZjeZEUw==</Q><DP>O8sUf3Q0YQ7DrUHc61cW9Ty/2Ak7Sf8K3yuGDtu+2wTNSMZtWH5Sy0hBnVXgYEvVHtcglLGv0/qRgWkEvkVCRQ==</DP><DQ>xY6h+m1MQwGGoUPhWQNsKCO008Hj3fHeEaCxpRlQZAAWhiPdbQxNG1Lb1JVtqmIej2W0+tnIgas3AvSHl2+GSw==</DQ><InverseQ>uaaiwYIMzD/7GNWqBuckUaevkzxE3nAsvlNUOL4cuhdImqUY6gIFYhVvggktZ/IQW0PfDDyzM3ygCx69Nxt6Jw==</InverseQ><D>X1OzWQPP+LUvxeNO6qZX1NVUPGsVAUTpHJHHNR0hESxNsTItk4OU+ph0/xl6NWEbU9op8+YWmjzVFCG7KEZsf+BUhYRsuMF5ASkc+loygk6EJMZzgTix38NGcJl6IilODnz5ym3URYjAZdRkr1Vj21HAS6Dkt/etCZrkrJ6zR6k=</D></RSAKeyValue>";
		// NetController.clientKeys' public halves, by client key number.
		static readonly string[] CLIENT_KEYS =
		{
			"<RSAKeyValue><Modulus>szFAr/Jnyrv+SNsMBVPFWEmXfIDy3vjuFNoQtuOWakwJOAVOlcHKlLrZyQBHzb+lxLhdas6bSrI0JQ7gLgWlbqbOeBR+hY4IM8HzMWw4sQmVufCJMMNY1kSLLc3fA93E7ieGDWeGhB6GyawOF3lmfRb0wtmUwtTLG2UPCb7HXD8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
			"<RSAKeyValue><Modulus>s8pAeEe+umHwam3ss+X7Oc15d7vkovNhx7gwy9al7vYL/qp4nrUs+Va4/OnRAeReYxhxh+Hxj5TcUy2gh2UAej9O/Jnq2RPfPiDqWVes2mLNE0CDGannBguZUA5k7oxDtVFHe1CRZMOiZ/6QYt5r7h5/oPGPy45Q0/oAXdnRq7c=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
			"<RSAKeyValue><Modulus>06NTJo0cVFM9IMY71I0c9B5ZpWt/K6p2SaDRoVw0uyqysXkV6cATOoPXFV68/dxXVyltnfilnn92t0Q92MAPZzAdVIsKhhb6cQ8kwPWdKmu+2+Mmur8BUTuN/o1d+Ij+pzIge692IJ3ydeOYy236ECqsm3RfKL3+CqlT/cHqCeU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
			"<RSAKeyValue><Modulus>0LME+YhdwsyJLCywI2lg6C5baWztwYuK+w0aaVXPbbWtlb5akapTbmRbTml78VBMBARqHFoNBRpPVYQCCGF1Qe2kEAIazuuB0e2JCJIJnw5fLkErdUbptAfiXenoSqVByVkk+Tqgh18oud5jxAcyynnCWGUELXrH7QaP1HHkprU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
			"<RSAKeyValue><Modulus>qX8aOLBIDpZIoR0N9Un2VJRKoxF1XQ+8I3xNVrf1Jq8DGsQsL4HPo01KvAD0ZSdg2iDFsPBbPr5ZJF1UwVL43R+A6ka4oaA8RSWcUsbtWH08MtoTddVkBJ4b4/3mPQzXfyU0QGpIqflG6SYvOWRvGp1+y6DDQmx0UR6yeoSLGM8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
			"<RSAKeyValue><Modulus>3SySeanT4xx75M5cHT61/n7yF36eb/3ZPADOXUEkttzkWJG64XkXXrPpSxr4OCJ5kcq+xcKzKN2TKTq0RRNEQhDpe/Tv0yFZQ/u3P+tie53/DWC+LECXbJ7lyfdbNL+TjzY9kcRbhJdmDrZR9NwwsFOtnbUGfAfH06OjCoodaN8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
			"<RSAKeyValue><Modulus>tOUmwpk0ZmMxsMCpu4EwzmDYLWOgUBgko1+elpMEqd769IOhT4ufuVA4JNZi+5HorLdo9a0+qRidkKTFCYBg+zssjZuwg4OG6e+yukpvasjdsVSObso80/pId42WDzyVx8oV/RnrBGnbuLgpSK/ZjumGvyPrY91OBp4yuLa+zp0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
			"<RSAKeyValue><Modulus>vLVW0e9wp9n0bSG90gKXeOsUKTfbjSZ/tC4tw546PrMZ/ufuUZPmY7pcP6YE5BtPHl+KNJOm5pm8z3OZOoiCMRhINVWuadD9R2lTGWXIEP6u45u9WzJ0/Z+5lJ+dL4pylLwrSVKJJQBDMah2aZAdXg0hsg9ift7/+o9FXWFm3d8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
			"<RSAKeyValue><Modulus>0PULl198Eowp+cl9dogTVOqp9hL32inOjuslPbOwY32jBYC9kZ33gbi1mct3phQCeZNCBrNxyaM0eoxLN2IiWe4nPE8bApAtlOdsB7Vt0HX+/0Sl6VQMTtOjZVYl7fRqRLXly+Ef+wkP/BotazBYAz65GcHhHRxriGkvKCUOcD0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
			"<RSAKeyValue><Modulus>pRdl8PlZ/jIJzXVCoh5edh6pFDoCOx1GQRvuDeEEpjkRuDKtbuA0ura4h/vZOs+l6uYlyf0IjqSrm5kd9nrZNdxJcwjmOV/lIivBfBzeHcUZHL9DosjvspT43iovUpIxjH8OFl53YtGcjGrUdnGXRtVggkqGOWg38zp+gnGycoU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
		};

		class Player { public int id, key, wins, loses; public string name = "Guest", facebook = "", apodo = ""; }
		// Player numbers 1 and 2 index players, results and wins; turn is the number of the player to move.
		class Game
		{
			public int id, level, turn = 2, state = 1, winner;
			public int[] players = new int[3], wins = new int[3];
			public int?[] results = new int?[3];
			public DateTime date;
			public int Num(Player p) { return players[1] == p.id ? 1 : players[2] == p.id ? 2 : 0; }
		}
		// A player's best of the day on one level.
		class Score { public int player, level, score, stars; public DateTime date; }

		readonly HttpListener _listener = new HttpListener();
		readonly string _version;
		readonly RSACryptoServiceProvider _rsa = new RSACryptoServiceProvider();
		readonly Dictionary<int, Player> _players = new Dictionary<int, Player>();
		readonly List<Game> _games = new List<Game>();
		readonly List<Score> _scores = new List<Score>();
		readonly Random _random = new Random();

		public Server(int port, string version = "1")
		{
			_version = version;
			_rsa.FromXmlString(SERVER_KEY);
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public void Start()
		{
			_listener.Start();
			new Thread(Loop) { IsBackground = true }.Start();
		}

		public void Stop() { _listener.Close(); }
		public void Dispose() { Stop(); }

		void Loop()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = _listener.GetContext(); }
				catch (Exception) { return; }
				string reply;
				try { reply = Answer(ReadForm(context.Request)); }
				catch (Exception e) { reply = "ERROR " + e.GetType().Name; }
				byte[] bytes = Encoding.UTF8.GetBytes(reply);
				try
				{
					context.Response.ContentType = "text/plain; charset=utf-8";
					context.Response.ContentLength64 = bytes.Length;
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					context.Response.Close();
				}
				catch (Exception) { } // stopped, or the client went away, while answering
			}
		}

		// Reads the url-encoded form that the engine's WWW posts.
		static Dictionary<string, string> ReadForm(HttpListenerRequest request)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (string pair in new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = pair.Split('=', 2);
				form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
			}
			return form;
		}

		string Answer(Dictionary<string, string> form)
		{
			string value;
			int userId = form.TryGetValue("i", out value) ? int.Parse(value) : 0;
			string callId = form.TryGetValue("l", out value) ? value : "0";
			string[] m = (form.TryGetValue("m", out value) ? value : "").Split('^');
			Player me;
			_players.TryGetValue(userId, out me);
			if (!form.TryGetValue("c", out value))
				return Connect(me, callId, m);
			if (me == null)
				return "ERROR no user";
			string[] call;
			try { call = Encoding.UTF8.GetString(_rsa.Decrypt(Convert.FromBase64String(value), false)).Split('^'); }
			catch (Exception) { return "ERROR bad call"; }

			string c = "";
			List<string> rows = new List<string>();
			DateTime now = DateTime.Now;
			int level;
			Score day, best;
			Game g;
			Player o;
			switch (call[0])
			{
				case "LoadMe":
					rows.Add(Row(me.name, me.facebook, me.wins, me.loses, GamesOf(me).Count(), Rank(me), me.apodo));
					break;
				case "GetBeatList":
					level = int.Parse(call[1]);
					rows.Add(Row(level, Date(now)));
					rows.AddRange(BeatRows(s => s.level == level && s.score <= int.Parse(call[2])));
					break;
				case "GetBeatListAll":
					rows.AddRange(BeatRows(s => s.score <= int.Parse(call[1])));
					break;
				case "SetSaveGame":
					level = int.Parse(call[1]);
					bool record = Save(me, level, int.Parse(call[2]), int.Parse(call[3]), out day, out best);
					rows.Add(Row(level, day.score, day.stars, Date(now), Top(day), Top(best), best.score, best.stars, Date(best.date), record ? "true" : "false"));
					rows.AddRange(BeatRows(s => s.level == level));
					break;
				case "SaveGame":
					level = int.Parse(call[1]);
					Save(me, level, int.Parse(call[3]), int.Parse(call[4]), out day, out best);
					Score near = Today().Where(s => s.level == level && s.score > day.score).OrderBy(s => s.score).FirstOrDefault() ?? day;
					o = _players[near.player];
					rows.Add(Row(o.id, o.name, o.facebook, o.wins, Rank(o), GamesOf(o).Count(), best.score, near.score, Top(near), Date(best.date), level));
					break;
				case "SetFacebook":
					me.facebook = m[0];
					me.apodo = m[1];
					me.name = m[2];
					string[] friends = m[3].Split(',');
					rows.Add(_players.Values.Count(p => p != me && p.facebook != "" && friends.Contains(p.facebook)).ToString());
					break;
				case "GetRandPlayer":
					List<Player> free = _players.Values.Where(p => p != me && !GamesOf(me).Any(x => x.Num(p) > 0)).ToList();
					if (free.Count == 0)
						return "ERROR no player";
					o = free[_random.Next(free.Count)];
					rows.Add(Row(o.id, o.facebook, Rank(o), o.name));
					break;
				case "NewGame":
					if (!_players.TryGetValue(int.Parse(call[1]), out o) || o == me)
						return "ERROR no player";
					g = new Game { id = _games.Count + 1, level = int.Parse(call[2]), date = now };
					g.players[1] = me.id;
					g.players[2] = o.id;
					g.results[1] = int.Parse(call[3]);
					_games.Add(g);
					rows.Add(Row(g.id, o.name, o.facebook, o.id, Rank(o), Date(g.date), g.level, g.state));
					break;
				case "LoadGames":
					foreach (Game x in GamesOf(me))
					{
						int n = x.Num(me);
						o = _players[x.players[3 - n]];
						rows.Add(Row(x.id, o.name, o.facebook, o.id, Rank(o), 3 - n, x.turn, x.wins[n], x.wins[3 - n], x.state, Date(x.date), x.level, x.results[1], x.results[2], x.winner));
					}
					break;
				case "SetGame1":
					g = MyTurn(me, call[1], 1);
					if (g == null)
						return "ERROR not your turn";
					int t = g.turn;
					g.results[t] = int.Parse(call[2]);
					g.winner = g.results[t] > g.results[3 - t] ? t : g.results[t] < g.results[3 - t] ? 3 - t : 0;
					if (g.winner > 0)
					{
						g.wins[g.winner]++;
						_players[g.players[g.winner]].wins++;
						_players[g.players[3 - g.winner]].loses++;
					}
					g.state = 2;
					g.date = now;
					o = _players[g.players[3 - t]];
					rows.Add(Row(g.id, Rank(me), Rank(o), me.wins, me.loses, o.wins, o.loses, g.turn, g.winner, g.wins[1], g.wins[2], g.results[1], g.results[2], Date(g.date), g.level, g.state));
					break;
				case "SetGame2":
					g = MyTurn(me, call[1], 2);
					if (g == null)
						return "ERROR not your turn";
					g.level = int.Parse(call[2]);
					g.results[g.turn] = int.Parse(call[3]);
					g.turn = 3 - g.turn;
					g.results[g.turn] = null;
					g.state = 1;
					g.date = now;
					rows.Add(Row(g.id, g.turn, Date(g.date), g.level, g.state));
					break;
				case "TestCall":
					c = Encrypt(me, m[0] + "^" + me.id);
					rows.Add(me.name);
					rows.Add(Row(m[0], me.id));
					break;
				default:
					return "ERROR unknown call " + call[0];
			}
			return Reply(me.id, callId, c, string.Join("^", rows));
		}

		string Connect(Player me, string callId, string[] m)
		{
			if (me == null)
			{
				me = new Player { id = _players.Count + 1 };
				_players.Add(me.id, me);
			}
			me.key = int.Parse(m[0]);
			if (m.Length > 2)
			{
				me.facebook = m[1];
				me.name = m[2];
			}
			return Reply(me.id, callId, "", string.Join("^", 0, me.key, me.name, me.facebook));
		}

		string Reply(int userId, string callId, string c, string m)
		{
			return _version + "|" + userId + "|" + callId + "|" + c + "|" + m;
		}

		static string Row(params object[] fields) { return string.Join("&", fields); }
		static string Date(DateTime date) { return date.ToString(DATE, CultureInfo.InvariantCulture); }

		static string Encrypt(Player p, string text)
		{
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			{
				rsa.FromXmlString(CLIENT_KEYS[p.key]);
				return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
			}
		}

		int Rank(Player p) { return 1 + _players.Values.Count(x => x.wins > p.wins); }
		IEnumerable<Game> GamesOf(Player p) { return _games.Where(g => g.Num(p) > 0); }

		Game MyTurn(Player me, string gameId, int state)
		{
			return _games.FirstOrDefault(g => g.id.ToString() == gameId && g.players[g.turn] == me.id && g.state == state);
		}

		IEnumerable<Score> Today() { return _scores.Where(s => s.date.Date == DateTime.Today); }
		int Top(Score s) { return 1 + _scores.Count(x => x.level == s.level && x.date.Date == s.date.Date && x.score > s.score); }

		// The day's players, lowest score first.
		IEnumerable<string> BeatRows(Func<Score, bool> which)
		{
			return Today().Where(which).OrderBy(s => s.score).Select(s => Row(s.player, _players[s.player].name, _players[s.player].facebook, s.score, Top(s)));
		}

		// Keeps the player's best of the day; true when the score is the player's best ever on that level.
		bool Save(Player me, int level, int score, int stars, out Score day, out Score best)
		{
			best = Best(me, level);
			bool record = best == null || score > best.score;
			day = Today().FirstOrDefault(s => s.player == me.id && s.level == level);
			if (day == null)
				_scores.Add(day = new Score { player = me.id, level = level, score = -1, date = DateTime.Now });
			if (score > day.score)
			{
				day.score = score;
				day.stars = stars;
				day.date = DateTime.Now;
			}
			best = Best(me, level);
			return record;
		}

		Score Best(Player me, int level)
		{
			return _scores.Where(s => s.player == me.id && s.level == level).OrderByDescending(s => s.score).FirstOrDefault();
		}
	}
}
