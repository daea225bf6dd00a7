// Stand-in for the game's HTTP server: a small program on 127.0.0.1 that answers what LoginService
// sends (the service in the path, the parameters in the query, or such a command posted to the
// root), in plain or proxy form, with {"ret", "desc", "data"}. It keeps the accounts for the life
// of the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServerStub
{
    public class Account
    {
        public string User;
        public string Password;
        public string Imsi;
        public int Uid;
        public string SessionKey;
        public Dictionary<string, int> Stock = new Dictionary<string, int>();
        public int TowCheck;
        public int ThreeCheck;
        public int RecordHighest;
        public int LoginDays;
        public bool RewardTaken;
        public bool Announced;
        public int Logins;
        public DateTime LastLogin;
    }

    public class GameServer
    {
        public const int SUCESS = 0;
        public const int ERROR_SESSION_EXPIRED = 9;
        public const int ERROR_USER_PARAMS_ERROR = 29;
        public const int ERROR_GAME_LIFE_HAD_RECIVE = 1023;
        public const int ERROR_ACOUNT_NOT_EXSIST = 312;
        public const int ERROR_WRONG_PASS_WORD = 313;

        /// <summary>The seven days' gifts: good id and number. Goods 1 to 5 are the stock keys.</summary>
        static readonly int[,] DaylyGifts = { { 1, 1 }, { 2, 1 }, { 3, 1 }, { 4, 1 }, { 5, 2 }, { 1, 2 }, { 3, 2 } };
        static readonly string[] StockKeys = { "resurrection", "plasticine", "superman", "fan", "angel" };

        readonly Dictionary<string, Account> m_accounts = new Dictionary<string, Account>();
        readonly List<string> m_requests = new List<string>();
        readonly System.Random m_random = new System.Random();
        TcpListener m_listener;
        int m_nextUid = 10001;

        /// <summary>Today's date; a test may move it to see a new day.</summary>
        public Func<DateTime> Today = () => DateTime.Today;

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        /// <summary>The services asked for so far, in order, with their parameters.</summary>
        public List<string> Requests { get { lock (m_requests) return new List<string>(m_requests); } }

        public void Start(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Thread thread = new Thread(AcceptLoop) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        public Account Find(string user)
        {
            lock (m_accounts) return m_accounts.TryGetValue(user, out Account a) ? a : null;
        }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = m_listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    string requestLine = ReadLine(stream);
                    int length = 0;
                    string header;
                    while ((header = ReadLine(stream)).Length > 0)
                        if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            length = int.Parse(header.Substring(15).Trim());
                    byte[] body = new byte[length];
                    for (int read = 0; read < length;)
                    {
                        int n = stream.Read(body, read, length - read);
                        if (n == 0) break;
                        read += n;
                    }
                    string[] parts = requestLine.Split(' ');
                    string target = parts.Length > 1 ? parts[1] : "/";
                    if (target.StartsWith("http://") || target.StartsWith("https://"))
                    {
                        int slash = target.IndexOf('/', target.IndexOf("//") + 2);
                        target = slash < 0 ? "/" : target.Substring(slash);
                    }
                    string command = target == "/" ? Encoding.UTF8.GetString(body) : target.Substring(1);
                    byte[] answer = Encoding.UTF8.GetBytes(Handle(command));
                    string head = "HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: "
                        + answer.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(answer, 0, answer.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine("GameServer: error " + e.Message);
                }
            }
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                if (b != '\r') line.Append((char)b);
            return line.ToString();
        }

        /// <summary>Answers one command such as "Login/?user=a&amp;password=b&amp;{...}".</summary>
        public string Handle(string command)
        {
            int mark = command.IndexOf('?');
            string service = (mark < 0 ? command : command.Substring(0, mark)).Trim('/');
            string query = mark < 0 ? string.Empty : Uri.UnescapeDataString(command.Substring(mark + 1));
            Dictionary<string, string> args = ParseQuery(StripParams(query));
            string request = service + " " + string.Join("&", args.Select(p => p.Key + "=" + p.Value));
            lock (m_requests) m_requests.Add(request);
            Console.WriteLine("GameServer: " + request);
            lock (m_accounts)
            {
                switch (service)
                {
                    case "AutoRegister": return AutoRegister(args);
                    case "Login": return Login(args);
                    case "DaylyGift": return Answer(SUCESS, DaylyGiftList());
                    case "Goods": return Answer(SUCESS, Enumerable.Range(1, 10).Select(i => (object)new Dictionary<string, object> { { "good_id", i } }).ToList());
                }
                Account account = Session(args);
                if (account == null) return Answer(ERROR_SESSION_EXPIRED, null);
                switch (service)
                {
                    case "GameStart":
                    case "HeartBeat": return Answer(SUCESS, null);
                    case "LoginReward": return LoginReward(account);
                    case "Rank": return Answer(SUCESS, Rank());
                    case "GameOver": return GameOver(account, args);
                    case "DataRecovery": return DataRecovery(account, args);
                }
            }
            return Answer(ERROR_USER_PARAMS_ERROR, null);
        }

        /// <summary>The client appends its params table as JSON to the query; it carries nothing here.</summary>
        static string StripParams(string query)
        {
            if (!query.EndsWith("}")) return query;
            int depth = 0;
            for (int i = query.Length - 1; i >= 0; i--)
            {
                if (query[i] == '}') depth++;
                else if (query[i] == '{' && --depth == 0) return query.Substring(0, i);
            }
            return query;
        }

        static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) args[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
            return args;
        }

        static string Arg(Dictionary<string, string> args, string key)
        {
            return args.TryGetValue(key, out string value) ? value : string.Empty;
        }

        Account Session(Dictionary<string, string> args)
        {
            Account account = m_accounts.Values.FirstOrDefault(a => a.Uid.ToString() == Arg(args, "uid"));
            return account != null && account.SessionKey != null && account.SessionKey == Arg(args, "skey") ? account : null;
        }

        string AutoRegister(Dictionary<string, string> args)
        {
            string imsi = Arg(args, "IMSI");
            Account account = m_accounts.Values.FirstOrDefault(a => imsi.Length > 0 && a.Imsi == imsi);
            if (account == null)
            {
                account = new Account { Uid = m_nextUid++, Imsi = imsi, Password = m_random.Next(0x10000000, int.MaxValue).ToString("x8") };
                account.User = "player" + account.Uid;
                account.Stock = new Dictionary<string, int> { { "resurrection", 3 }, { "plasticine", 2 }, { "superman", 2 }, { "fan", 2 }, { "angel", 5 } };
                m_accounts[account.User] = account;
            }
            return Answer(SUCESS, new Dictionary<string, object> { { "user", account.User }, { "password", account.Password }, { "uid", account.Uid } });
        }

        string Login(Dictionary<string, string> args)
        {
            Account account = Find(Arg(args, "user"));
            if (account == null) return Answer(ERROR_ACOUNT_NOT_EXSIST, null);
            if (account.Password != Arg(args, "password")) return Answer(ERROR_WRONG_PASS_WORD, null);
            DateTime today = Today();
            if (account.Logins == 0 || account.LastLogin != today)
            {
                account.LoginDays = account.Logins == 0 ? 1 : account.LoginDays % 7 + 1;
                account.RewardTaken = false;
            }
            account.LastLogin = today;
            account.Logins++;
            account.SessionKey = Guid.NewGuid().ToString("N").Substring(0, 16);
            Dictionary<string, object> data = Stock(account);
            data["uid"] = account.Uid;
            data["skey"] = account.SessionKey;
            data["announce"] = account.Announced ? 1 : 0;
            data["login_days"] = account.LoginDays;
            data["is_get"] = account.RewardTaken ? 1 : 0;
            account.Announced = true;
            return Answer(SUCESS, data);
        }

        static Dictionary<string, object> Stock(Account account)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            foreach (string key in StockKeys) data[key] = account.Stock[key];
            data["tow_check"] = account.TowCheck;
            data["three_check"] = account.ThreeCheck;
            data["record_highest"] = account.RecordHighest;
            return data;
        }

        static List<object> DaylyGiftList()
        {
            List<object> list = new List<object>();
            for (int i = 0; i < DaylyGifts.GetLength(0); i++)
                list.Add(new Dictionary<string, object> { { "GoodId", DaylyGifts[i, 0] }, { "Number", DaylyGifts[i, 1] } });
            return list;
        }

        string LoginReward(Account account)
        {
            if (account.RewardTaken) return Answer(ERROR_GAME_LIFE_HAD_RECIVE, null);
            account.RewardTaken = true;
            int day = account.LoginDays - 1;
            account.Stock[StockKeys[DaylyGifts[day, 0] - 1]] += DaylyGifts[day, 1];
            Dictionary<string, object> data = new Dictionary<string, object>();
            for (int i = 0; i < StockKeys.Length; i++) data[(i + 1).ToString()] = account.Stock[StockKeys[i]];
            return Answer(SUCESS, data);
        }

        Dictionary<string, object> Rank()
        {
            Dictionary<string, object> rank = new Dictionary<string, object>();
            int place = 1;
            foreach (Account a in m_accounts.Values.OrderByDescending(a => a.RecordHighest).ThenBy(a => a.Uid))
                rank[(place++).ToString()] = new Dictionary<string, object> { { "name", a.User }, { "uid", a.Uid.ToString() }, { "record_highest", a.RecordHighest } };
            return rank;
        }

        string GameOver(Account account, Dictionary<string, string> args)
        {
            int score;
            JsonData param;
            if (!int.TryParse(Arg(args, "BalloonCount"), out score) || (param = ReadParam(args)) == null)
                return Answer(ERROR_USER_PARAMS_ERROR, null);
            foreach (string key in StockKeys)
                foreach (string name in ((System.Collections.IDictionary)param).Keys)
                    if (string.Equals(name, key, StringComparison.OrdinalIgnoreCase)) account.Stock[key] = (int)param[name];
            bool isNew = score > account.RecordHighest;
            account.RecordHighest = Math.Max(score, account.RecordHighest);
            return Answer(SUCESS, new Dictionary<string, object> {
                { "RecordHighest", account.RecordHighest }, { "IsNewRank", isNew ? 1 : 0 }, { "NowRank", RankOf(account) },
                { "tow_check", account.TowCheck }, { "three_check", account.ThreeCheck } });
        }

        int RankOf(Account account)
        {
            return m_accounts.Values.Count(a => a.RecordHighest > account.RecordHighest) + 1;
        }

        /// <summary>Stores the progress the game kept while offline.</summary>
        string DataRecovery(Account account, Dictionary<string, string> args)
        {
            JsonData param = ReadParam(args);
            if (param == null) return Answer(ERROR_USER_PARAMS_ERROR, null);
            foreach (string key in StockKeys) account.Stock[key] = (int)param[key];
            account.TowCheck = (int)param["tow_check"];
            account.ThreeCheck = (int)param["three_check"];
            account.RecordHighest = Math.Max(account.RecordHighest, (int)param["record_highest"]);
            return Answer(SUCESS, Stock(account));
        }

        static JsonData ReadParam(Dictionary<string, string> args)
        {
            try
            {
                JsonData param = JsonMapper.ToObject(Arg(args, "param"));
                return param.IsObject ? param : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        static string Answer(int ret, object data)
        {
            Dictionary<string, object> answer = new Dictionary<string, object> { { "ret", ret }, { "desc", ret == SUCESS ? string.Empty : "error " + ret } };
            if (data != null) answer["data"] = data;
            return JsonMapper.ToJson(answer);
        }

        public static void Main(string[] args)
        {
            int port = 8765;
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
            GameServer server = new GameServer();
            server.Start(port);
            Console.WriteLine("GameServer: listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
