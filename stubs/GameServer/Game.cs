// Stand-in for the game's server: users, lobby routes, matchmaking, rooms, frames and the typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Google.Protobuf;
using CGate = Client.Gate.Handler;
using CConn = Client.Connector.Handler;
using CGame = Client.Game.Handler;
using CArea = Client.Area.Handler;
using SGate = Server.Gate.Handler;
using SConn = Server.Connector.Handler;
using SGame = Server.Game.Handler;
using SArea = Server.Area.Handler;
using Push = Server;

namespace GameServer
{
    public class User
    {
        public uint Uid, HeadId = 1, ShareCount;
        public string DeviceId, Token, Name;
        public DateTime ShareDay, LastShare;
        public readonly Dictionary<uint, uint> Items = new Dictionary<uint, uint>();
        public readonly Dictionary<uint, uint> Avatars = new Dictionary<uint, uint>();
        public readonly PRO_BattleLog Log = new PRO_BattleLog();
        public readonly PRO_KillLog KillLog = new PRO_KillLog();
        public Conn Conn;
        public Room Room;
    }

    public class Player
    {
        public User User;
        public PRO_UserInfo Info;
        public uint Dirty; // PRO_UserUpdate mask bits changed since the last frame
        public uint SkillEnd, LastKill; // frame indexes
        public bool Entered, FirstBlood;
    }

    public class Room
    {
        public string Key;
        public uint Index, EndTime;
        public bool Over, Skip, FirstBlood;
        public readonly List<Player> Players = new List<Player>();
        public readonly List<uint> Foods = new List<uint>();
        public readonly List<PRO_Physics> Items = new List<PRO_Physics>();
        public readonly List<PRO_Physics> Changed = new List<PRO_Physics>();
        public readonly List<Push.PRO_Kill> Kills = new List<Push.PRO_Kill>();
        public readonly List<uint> Spawned = new List<uint>();
        public readonly Dictionary<uint, uint> Respawn = new Dictionary<uint, uint>(); // star cell -> frame index
    }

    public partial class Server
    {
        const uint Gold = 1020001, Diamond = 1010001;
        // PRO_UserUpdate mask bits: 1 << (field number - 2)
        const uint MPos = 1, MVel = 2, MScore = 16, MBall = 32, MKills = 64, MDeads = 128, MState = 256, MControl = 512,
            MSkill = 1024, MKillInOnce = 2048, MMaxKill = 4096, MExp = 32768, MLevel = 65536, MLevelPoint = 131072;
        const uint MAll = MPos | MVel | MScore | MBall | MKills | MDeads | MState | MControl | MSkill | MKillInOnce | MMaxKill | MExp | MLevel | MLevelPoint;
        const uint Dead = 1u << (int)UserState.Dead, Ground = 1u << (int)UserState.OnGround; // as state bits
        const float Width = 5760, Height = 2160, Speed = 50; // in the client's units: Global.step (100) per scene unit
        const int ShareCooldown = 300; // seconds after a rewarded share

        readonly float matchWait;
        readonly int matchSeconds;
        readonly Dictionary<string, User> byDevice = new Dictionary<string, User>();
        readonly Dictionary<uint, User> byUid = new Dictionary<uint, User>();
        class Waiter { public User User; public uint RoomType; public DateTime Due; }
        readonly List<Waiter> waiting = new List<Waiter>();
        readonly List<Room> rooms = new List<Room>();
        readonly List<XmlElement> rows = new List<XmlElement>(), buffs = new List<XmlElement>();
        uint nextUid = 10001, nextRoom, nextItem = 1001, defaultAvatar, shareReward = 10, shareLimit = 5, killTime = 10;

        public int Users { get { lock (this) return byUid.Count; } }

        static uint Now { get { return (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; } }

        static uint Attr(XmlElement e, string name)
        {
            uint v;
            uint.TryParse(e.GetAttribute(name), out v);
            return v;
        }

        // A file of the game's Resources folder; an empty document where it is missing.
        static XmlDocument Doc(string name)
        {
            var doc = new XmlDocument();
            string file = Path.Combine(UnityEngine.EngineHost.ResourcesPath, name);
            if (File.Exists(file))
                doc.Load(file);
            return doc;
        }

        // items.xml, buffs.xml and settings_ghrelease.xml.
        void LoadData()
        {
            foreach (XmlElement e in Doc("items.xml").SelectNodes("//*[@id]"))
            {
                rows.Add(e);
                if (defaultAvatar == 0 && Attr(e, "avatarId") > 0)
                    defaultAvatar = Attr(e, "id");
            }
            XmlDocument settings = Doc("settings_ghrelease.xml");
            foreach (XmlElement e in settings.SelectNodes("/settings/globalSetting/*"))
            {
                if (e.GetAttribute("ID") == "shareReward") shareReward = Attr(e, "param");
                if (e.GetAttribute("ID") == "shareRewardLimit") shareLimit = Attr(e, "param");
            }
            foreach (XmlElement e in settings.SelectNodes("/settings/killradio/row[@type=" + (int)KillType.KILL_TYPE_REPEAT + "]"))
                killTime = Attr(e, "killTime");
            buffs.AddRange(Doc("buffs.xml").SelectNodes("/buffs/row").Cast<XmlElement>());
            Console.WriteLine("data " + UnityEngine.EngineHost.ResourcesPath + ": " + rows.Count + " items, avatar item " + defaultAvatar);
        }

        XmlElement Row(uint id)
        {
            return rows.FirstOrDefault(e => Attr(e, "id") == id);
        }

        // "configId^num" entries, several separated by ';' or ','.
        static List<Cost> Costs(string s)
        {
            var list = new List<Cost>();
            foreach (string part in s.Split(new[] { ';', ',', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = part.Split('^');
                uint id, num;
                if (f.Length == 2 && uint.TryParse(f[0], out id) && uint.TryParse(f[1], out num))
                    list.Add(new Cost { ConfigId = id, Num = num });
            }
            return list;
        }

        static PRO_Vector2D V(float x, float y)
        {
            return new PRO_Vector2D { X = x, Y = y };
        }

        // ---------- connections ----------

        void Closed(Conn c)
        {
            if (c.User != null && c.User.Conn == c)
                c.User.Conn = null; // a waiter stays queued for a reconnect
        }

        void UpdateItems(User u, params uint[] ids)
        {
            var push = new Push.onUpdateItem();
            foreach (uint id in ids)
            {
                uint n;
                u.Items.TryGetValue(id, out n);
                push.Item[id] = n;
            }
            Push(u, "onUpdateItem", push);
        }

        // ---------- routes ----------

        IMessage Handle(Conn c, string route, byte[] body, out uint err)
        {
            err = 0;
            User u = c.User;
            if (route != "area.handler.control")
                Console.WriteLine("req " + route + " uid=" + (u == null ? 0 : u.Uid));
            switch (route)
            {
                case "gate.handler.queryEntry":
                    {
                        var req = CGate.queryEntry.Parser.ParseFrom(body);
                        if (!byDevice.TryGetValue(req.DeviceId, out u))
                        {
                            u = new User { Uid = nextUid++, DeviceId = req.DeviceId, Token = Guid.NewGuid().ToString("N") };
                            u.Name = "player" + u.Uid;
                            u.Items[Gold] = 1000;
                            u.Items[Diamond] = 100;
                            if (defaultAvatar != 0)
                            {
                                u.Items[defaultAvatar] = 1;
                                u.Avatars[(uint)AvatarSlot.Main] = defaultAvatar;
                            }
                            byDevice[u.DeviceId] = u;
                            byUid[u.Uid] = u;
                        }
                        return new SGate.queryEntry { Host = "127.0.0.1", Port = (uint)PomeloPort, Uid = u.Uid, Token = u.Token };
                    }
                case "connector.handler.login":
                    {
                        var req = CConn.login.Parser.ParseFrom(body);
                        if (!byUid.TryGetValue(req.Uid, out u) || u.Token != req.Token)
                        {
                            err = (uint)ERROR_CODE.ERROR_TOKEN;
                            return null;
                        }
                        c.User = u;
                        u.Conn = c;
                        waiting.RemoveAll(w => w.User == u); // a login is a new start of the app
                        var self = new PRO_LoginUser { Uid = u.Uid, UserName = u.Name, HeadId = u.HeadId, KillLog = u.KillLog, BattleLog = u.Log };
                        self.Avatars.Add(u.Avatars);
                        self.Item.Add(u.Items);
                        return new SConn.login { Self = self };
                    }
                case "connector.handler.reconnect":
                    {
                        var req = CConn.reconnect.Parser.ParseFrom(body);
                        if (!byUid.TryGetValue(req.Uid, out u) || u.Token != req.Token)
                        {
                            err = (uint)ERROR_CODE.ERROR_TOKEN;
                            return null;
                        }
                        c.User = u;
                        u.Conn = c;
                        // Inroom: still in a running battle (the client resyncs); Ingame otherwise.
                        return new SConn.reconnect { State = (uint)(u.Room != null && !u.Room.Over ? ReconnectType.Inroom : ReconnectType.Ingame) };
                    }
                case "connector.handler.syncTime":
                    return new SConn.syncTime { Time = Now };
            }
            if (u == null)
            {
                err = (uint)ERROR_CODE.NO_SUCH_USER;
                return null;
            }
            if (route.StartsWith("game."))
                return Lobby(u, route, body, out err);
            if (route.StartsWith("area."))
                return Area(u, route, body, out err);
            return null;
        }

        IMessage Lobby(User u, string route, byte[] body, out uint err)
        {
            err = 0;
            switch (route)
            {
                case "game.handler.getUserLog":
                    {
                        var req = CGame.getUserLog.Parser.ParseFrom(body);
                        User who;
                        if (req.Uid == 0 || !byUid.TryGetValue(req.Uid, out who))
                            who = u;
                        return new SGame.getUserLog { Uid = who.Uid, UserName = who.Name, BattleLog = who.Log };
                    }
                case "game.handler.rename":
                    {
                        string name = CGame.rename.Parser.ParseFrom(body).Name;
                        if (byUid.Values.Any(o => o != u && o.Name == name))
                            err = (uint)ERROR_CODE.REPETED_NAME;
                        else
                            u.Name = name;
                        return null;
                    }
                case "game.handler.changeHeadIcon":
                    u.HeadId = CGame.changeHeadIcon.Parser.ParseFrom(body).Id;
                    return null;
                case "game.handler.queryShareInfo":
                    ShareToday(u);
                    return new SGame.queryShareInfo
                    {
                        RemainTime = (uint)Math.Max(0, ShareCooldown - (DateTime.UtcNow - u.LastShare).TotalSeconds),
                        RemainCount = shareLimit > u.ShareCount ? shareLimit - u.ShareCount : 0
                    };
                case "game.handler.onShareSuccess":
                    ShareToday(u);
                    if (u.ShareCount >= shareLimit || (DateTime.UtcNow - u.LastShare).TotalSeconds < ShareCooldown)
                        err = (uint)ERROR_CODE.NO_SHARE_COUNT;
                    else
                    {
                        u.ShareCount++;
                        u.LastShare = DateTime.UtcNow;
                        Add(u, Gold, shareReward);
                        UpdateItems(u, Gold);
                    }
                    return null;
                case "game.handler.queryItem":
                    {
                        var reply = new SGame.queryItem();
                        foreach (XmlElement e in Shop())
                        {
                            var item = new ShopItem();
                            item.Item.Add(new ItemNum { ConfigId = Attr(e, "id"), Num = 1 });
                            item.Cost1.Add(Costs(e.GetAttribute("cost1")));
                            item.Cost2.Add(Costs(e.GetAttribute("cost2")));
                            reply.Item.Add(item);
                        }
                        return reply;
                    }
                case "game.handler.quickBuy":
                    {
                        var req = CGame.quickBuy.Parser.ParseFrom(body);
                        err = Buy(u, Row(req.ConfigId), req.BuyType);
                        return null;
                    }
                case "game.handler.buyItem":
                    {
                        var req = CGame.buyItem.Parser.ParseFrom(body);
                        List<XmlElement> shop = Shop();
                        err = Buy(u, req.ItemIndex < shop.Count ? shop[(int)req.ItemIndex] : null, req.BuyType);
                        return null;
                    }
                case "game.handler.dressUpItem":
                    {
                        uint id = CGame.dressUpItem.Parser.ParseFrom(body).ConfigId;
                        XmlElement row = Row(id);
                        if (row == null || Attr(row, "avatarId") == 0 || !u.Items.ContainsKey(id))
                            err = (uint)ERROR_CODE.NO_SUCH_ITEM;
                        else
                            u.Avatars[(uint)AvatarSlot.Main] = id;
                        return null;
                    }
                case "game.handler.match":
                    {
                        uint type = CGame.match.Parser.ParseFrom(body).RoomType;
                        Leave(u);
                        waiting.RemoveAll(w => w.User == u);
                        waiting.Add(new Waiter { User = u, RoomType = type, Due = DateTime.UtcNow.AddSeconds(matchWait) });
                        return new SGame.match { LeftTime = (uint)matchWait };
                    }
                case "game.handler.cancelMatch":
                    if (waiting.RemoveAll(w => w.User == u) > 0)
                        Push(u, route, null);
                    return null;
                case "game.handler.enter":
                    {
                        Player p = Find(u);
                        if (p == null)
                        {
                            err = 500;
                            return null;
                        }
                        p.Entered = true;
                        Push(u, "onStart", new Push.onStart { All = Snapshot(u.Room) });
                        return null;
                    }
            }
            return null;
        }

        IMessage Area(User u, string route, byte[] body, out uint err)
        {
            err = 0;
            Player p = Find(u);
            if (p == null)
            {
                if (route != "area.handler.control")
                    err = (uint)ERROR_CODE.NO_ARENA_ROOM;
                return null;
            }
            PRO_UserUpdate up = p.Info.Update;
            switch (route)
            {
                case "area.handler.control":
                    up.Control = CArea.control.Parser.ParseFrom(body).Control;
                    Move(p, 0);
                    p.Dirty |= MControl | MVel;
                    return null;
                case "area.handler.queryAll":
                    return new SArea.queryAll { All = Snapshot(u.Room) };
                case "area.handler.quitRoom":
                    Leave(u);
                    return null;
                case "area.handler.relive":
                    if ((up.State & Dead) != 0)
                    {
                        up.State = 0;
                        up.BallNum = 3;
                        up.Pos = Born(p.Info.Team, u.Room.Players.IndexOf(p));
                        p.Dirty |= MState | MBall | MPos;
                    }
                    return null;
                case "area.handler.selectSkill":
                    {
                        int i = (int)CArea.selectSkill.Parser.ParseFrom(body).Index;
                        uint used = (up.LevelPoint & 7) + (up.LevelPoint >> 3 & 7) + (up.LevelPoint >> 6 & 7);
                        if (i > 2 || (up.LevelPoint >> 3 * i & 7) >= 3 || up.Level - 1 <= used)
                            err = (uint)ERROR_CODE.NO_SKILL;
                        else
                        {
                            up.LevelPoint += 1u << 3 * i;
                            p.Dirty |= MLevelPoint;
                        }
                        return null;
                    }
                case "area.handler.command":
                    {
                        var push = new Push.onUpdateCommand { Command = CArea.command.Parser.ParseFrom(body).Command };
                        foreach (Player o in u.Room.Players)
                            if (o.Info.Team == p.Info.Team)
                                Push(o.User, "onUpdateCommand", push);
                        return null;
                    }
            }
            return null;
        }

        void ShareToday(User u)
        {
            if (u.ShareDay != DateTime.Today)
            {
                u.ShareDay = DateTime.Today;
                u.ShareCount = 0;
            }
        }

        void Add(User u, uint id, uint n)
        {
            uint have;
            u.Items.TryGetValue(id, out have);
            u.Items[id] = have + n;
        }

        List<XmlElement> Shop()
        {
            return rows.Where(e => Attr(e, "buyable") > 0).ToList();
        }

        // Pays cost1 (buy type 1, gold) or cost2 (2, diamond) of the row, adds the item, pushes the changed counts.
        uint Buy(User u, XmlElement row, uint buyType)
        {
            if (row == null || Attr(row, "buyable") == 0)
                return (uint)ERROR_CODE.NO_SUCH_ITEM;
            List<Cost> costs = Costs(row.GetAttribute(buyType == 2 ? "cost2" : "cost1"));
            if (costs.Count == 0)
                return (uint)ERROR_CODE.NO_SUCH_ITEM;
            if (Attr(row, "avatarId") != 0 && u.Items.ContainsKey(Attr(row, "id")))
                return (uint)ERROR_CODE.CANNOT_BUY_AGAIN;
            foreach (Cost cost in costs)
            {
                uint have;
                u.Items.TryGetValue(cost.ConfigId, out have);
                if (have < cost.Num)
                    return (uint)ERROR_CODE.NOT_ENOUGH_MONEY;
            }
            foreach (Cost cost in costs)
                u.Items[cost.ConfigId] -= cost.Num;
            uint id = Attr(row, "id");
            Add(u, id, 1);
            UpdateItems(u, costs.Select(cost => cost.ConfigId).Concat(new[] { id }).Distinct().ToArray());
            return 0;
        }

        // ---------- rooms ----------

        Player Find(User u)
        {
            return u.Room == null ? null : u.Room.Players.FirstOrDefault(p => p.User == u);
        }

        // Player i of a room, spread out by team: a third of the width apart, teammates 200 apart.
        static PRO_Vector2D Born(uint team, int i)
        {
            return V((team - 2f) * Width / 3 + i * 200f, 0);
        }

        void Leave(User u)
        {
            Player p = Find(u);
            if (p == null)
                return;
            Room r = u.Room;
            r.Players.Remove(p);
            u.Room = null;
            foreach (Player o in r.Players)
                Push(o.User, "onLeave", new Push.onLeave { Uid = u.Uid });
            if (r.Players.Count == 0)
                rooms.Remove(r);
        }

        void MakeRoom(List<User> users)
        {
            var r = new Room { Key = "room" + ++nextRoom, EndTime = Now + (uint)matchSeconds };
            var push = new Push.onMatch();
            for (int i = 0; i < users.Count; i++)
            {
                User u = users[i];
                uint team = (uint)((i < 6 ? i / 2 : i - 6) % 3 + 1); // in pairs first, so two players are teammates
                var info = new PRO_UserInfo
                {
                    Uid = u.Uid, UserName = u.Name, HeadId = u.HeadId, Team = team, BornTime = Now, BornForce = V(0, 5),
                    Update = new PRO_UserUpdate { Pos = Born(team, i), Veloity = V(0, 0), BallNum = 3, Level = 1 }
                };
                info.Avatars.Add(u.Avatars);
                r.Players.Add(new Player { User = u, Info = info });
                u.Room = r;
                push.UserList.Add(info);
            }
            for (uint cell = 1; cell <= 6; cell++)
                r.Foods.Add(cell);
            // a box, a skill item (GameManager.UpdateItem's ranges), a flying food and the two bombs
            r.Items.Add(new PRO_Physics { ItemId = nextItem++, Cfgid = 930010, Pos = V(-1000, 200), OriPos = V(-1000, 200), ApearTime = Now });
            r.Items.Add(new PRO_Physics { ItemId = nextItem++, Cfgid = 920010, Pos = V(1000, 200), OriPos = V(1000, 200), ApearTime = Now });
            r.Items.Add(new PRO_Physics { ItemId = nextItem++, Cfgid = (uint)RandomItemID.FEI_ZEI_MIN, Pos = V(0, 500), OriPos = V(0, 500), ApearTime = Now }); // flying food
            r.Items.Add(new PRO_Physics { ItemId = nextItem++, Cfgid = (uint)RandomItemID.BOMB, Pos = V(-2000, 200), OriPos = V(-2000, 200), ApearTime = Now });
            r.Items.Add(new PRO_Physics { ItemId = nextItem++, Cfgid = (uint)RandomItemID.BOMB2, Pos = V(2000, 200), OriPos = V(2000, 200), ApearTime = Now });
            rooms.Add(r);
            foreach (User u in users)
                Push(u, "onMatch", push);
        }

        AllGameInfo Snapshot(Room r)
        {
            var all = new AllGameInfo { EndTime = r.EndTime, RoomKey = r.Key };
            foreach (Player p in r.Players)
            {
                PRO_UserInfo info = p.Info.Clone();
                info.Update.Mask = MAll;
                info.Update.EatenExpFoods.Clear();
                all.UserList.Add(info);
            }
            all.ExpFoods.Add(r.Foods);
            all.Physic.Add(r.Items);
            return all;
        }

        // Moves by the control bits (bit n is ControlType n); steps = frames. Without Up a player sinks to the
        // bottom edge (y up, the scene centred on 0) and stands there on the ground.
        void Move(Player p, int steps)
        {
            PRO_UserUpdate up = p.Info.Update;
            uint c = (up.State & Dead) != 0 ? 0 : up.Control;
            Func<ControlType, float> on = t => (c >> (int)t & 1) * Speed;
            float vx = on(ControlType.Right) - on(ControlType.Left) + 2 * (on(ControlType.QuickRight) - on(ControlType.QuickLeft));
            float vy = (on(ControlType.Up) > 0 ? Speed : -Speed) - on(ControlType.Down);
            up.Veloity = V(vx * 10, vy * 10);
            float x = up.Pos.X + vx * steps, y = Math.Max(-Height / 2, Math.Min(Height / 2, up.Pos.Y + vy * steps));
            uint state = y == -Height / 2 && on(ControlType.Up) == 0 ? up.State | Ground : up.State & ~Ground;
            if (state != up.State)
            {
                up.State = state;
                p.Dirty |= MState;
            }
            if (steps == 0 || (vx == 0 && y == up.Pos.Y))
                return;
            if (x > Width / 2) x -= Width;
            if (x < -Width / 2) x += Width;
            up.Pos = V(x, y);
            p.Dirty |= MPos;
        }

        void Tick()
        {
            // The first connected asker whose wait is over takes everyone connected waiting for the same room type (up to 9).
            Waiter first = waiting.FirstOrDefault(w => w.Due <= DateTime.UtcNow && w.User.Conn != null);
            if (first != null)
            {
                List<User> formed = waiting.Where(w => w.RoomType == first.RoomType && w.User.Conn != null).Select(w => w.User).Take(9).ToList();
                waiting.RemoveAll(w => formed.Contains(w.User));
                MakeRoom(formed);
            }
            foreach (Room r in rooms.ToList())
            {
                if (r.Over || Now >= r.EndTime)
                    GameOver(r);
                else
                    Frame(r);
            }
        }

        void Frame(Room r)
        {
            r.Index++;
            foreach (var kv in r.Respawn.Where(kv => kv.Value <= r.Index).ToList())
            {
                r.Respawn.Remove(kv.Key);
                r.Foods.Add(kv.Key);
                r.Spawned.Add(kv.Key);
            }
            var frame = new Push.onFrame { Index = r.Index };
            foreach (Player p in r.Players)
            {
                if (p.SkillEnd == r.Index)
                {
                    p.Info.Update.SkillId = 0;
                    p.Dirty |= MSkill;
                }
                Move(p, 1);
                if (p.Dirty == 0 && p.Info.Update.EatenExpFoods.Count == 0)
                    continue;
                PRO_UserUpdate up = p.Info.Update.Clone();
                up.Mask = p.Dirty;
                frame.Update.Add(new PRO_UserInfo { Uid = p.User.Uid, Update = up });
            }
            frame.Physic.Add(r.Changed);
            frame.SpawnExpFoods.Add(r.Spawned);
            for (uint team = 1; team <= 3; team++)
                frame.TeamScore.Add(TeamScore(r, team));
            frame.Kill.Add(r.Kills);
            if (r.Skip)
            {
                // The index is lost; this frame's changes go with the next one.
                r.Skip = false;
                Console.WriteLine("skipped frame " + r.Index);
                return;
            }
            foreach (Player p in r.Players)
            {
                if (p.Entered)
                    Push(p.User, "onFrame", frame);
                p.Dirty = 0;
                p.Info.Update.EatenExpFoods.Clear();
            }
            r.Changed.Clear();
            r.Spawned.Clear();
            r.Kills.Clear();
            if (r.Index % 100 == 0)
                Console.WriteLine("push onFrame " + r.Key + " index=" + r.Index);
        }

        static uint TeamScore(Room r, uint team)
        {
            uint sum = 0;
            foreach (Player p in r.Players)
                if (p.Info.Team == team)
                    sum += p.Info.Update.Score;
            return sum;
        }

        void GameOver(Room r)
        {
            rooms.Remove(r);
            List<Player> ranked = r.Players.OrderByDescending(p => p.Info.Update.Score).ThenBy(p => p.User.Uid).ToList();
            // Teams in place order; the client reads Rank in threes, one group per team: (team place - 1) * 3 + place in team.
            List<uint> teams = r.Players.Select(p => p.Info.Team).Distinct().OrderByDescending(t => TeamScore(r, t)).ThenBy(t => t).ToList();
            uint bestTeam = teams[0];
            var push = new Push.onGameOver();
            for (int i = 0; i < ranked.Count; i++)
            {
                Player p = ranked[i];
                PRO_UserUpdate up = p.Info.Update;
                uint rank = (uint)(teams.IndexOf(p.Info.Team) * 3 + ranked.Take(i).Count(o => o.Info.Team == p.Info.Team) + 1);
                var res = new PRO_GameResult { Id = p.User.Uid, Kills = up.Kills, Deads = up.Deads, Score = up.Score, Rank = rank, FirstBlood = p.FirstBlood ? 1u : 0 };
                res.Reward.Add(new ItemNum { ConfigId = Gold, Num = (uint)Math.Max(20, 100 - 10 * i) });
                res.Reward.Add(new ItemNum { ConfigId = Diamond, Num = i == 0 ? 2u : 1u });
                push.Results[res.Id] = res;
                User u = p.User;
                foreach (ItemNum n in res.Reward)
                    Add(u, n.ConfigId, n.Num);
                u.Log.TotalBatlle++;
                u.Log.TotalKill += up.Kills;
                u.Log.MaxKill = Math.Max(u.Log.MaxKill, up.Kills);
                u.Log.TotalScore += up.Score;
                u.Log.MaxScore = Math.Max(u.Log.MaxScore, up.Score);
                if (i == 0) u.Log.Mvp++;
                if (p.Info.Team == bestTeam) u.Log.Win++;
                u.KillLog.Kills += up.Kills;
                u.KillLog.MaxKill = Math.Max(u.KillLog.MaxKill, up.Kills);
                if (p.FirstBlood) u.KillLog.FirstBlood++;
                u.Room = null;
            }
            foreach (Player p in r.Players)
            {
                Push(p.User, "onGameOver", push);
                UpdateItems(p.User, Gold, Diamond);
            }
            Console.WriteLine("game over " + r.Key);
        }

        // ---------- typed commands ----------

        Player PlayerOf(string uid)
        {
            uint id;
            User u;
            return uint.TryParse(uid, out id) && byUid.TryGetValue(id, out u) ? Find(u) : null;
        }

        /// <summary>skip | kill KILLER DEAD | eat UID ITEMID | exp UID N | over | drop | quit</summary>
        public void Command(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            if (words[0] == "quit")
            {
                Stop();
                return;
            }
            if (words[0] == "drop")
            {
                Drop();
                return;
            }
            lock (this)
            {
                Player p = words.Length > 1 ? PlayerOf(words[1]) : null, q = words.Length > 2 ? PlayerOf(words[2]) : null;
                uint n = 0;
                if (words.Length > 2)
                    uint.TryParse(words[2], out n);
                switch (words[0])
                {
                    case "skip":
                    case "over":
                        foreach (Room r in rooms)
                        {
                            if (words[0] == "skip") r.Skip = true;
                            else r.Over = true;
                        }
                        break;
                    case "kill":
                        if (p != null && q != null && p.User.Room == q.User.Room)
                            Kill(p, q);
                        else
                            Console.WriteLine("kill: both players must be in the same room");
                        break;
                    case "eat":
                        if (p == null || !Eat(p, n))
                            Console.WriteLine("eat: no such player or item");
                        break;
                    case "exp":
                        if (p != null)
                            AddExp(p, n);
                        else
                            Console.WriteLine("exp: no such player");
                        break;
                    default:
                        Console.WriteLine("commands: skip, kill KILLER DEAD, eat UID ITEMID, exp UID N, over, drop, quit");
                        break;
                }
                Flush();
            }
        }

        void Kill(Player killer, Player dead)
        {
            Room r = killer.User.Room;
            PRO_UserUpdate k = killer.Info.Update, d = dead.Info.Update;
            var kill = new Push.PRO_Kill
            {
                IsFirstBlood = !r.FirstBlood,
                Death = new Push.PRO_KillUnit { Id = dead.User.Uid, KillInOnce = d.KillInOnce, MaxKillOneLife = d.MaxKillOneLife }
            };
            killer.FirstBlood |= !r.FirstBlood;
            r.FirstBlood = true;
            k.Kills++;
            // kills less than killTime seconds apart (the REPEAT rows); kills since the last death
            k.KillInOnce = r.Index - killer.LastKill < killTime * 10 ? k.KillInOnce + 1 : 1;
            killer.LastKill = r.Index;
            k.MaxKillOneLife++;
            k.Score += 10;
            killer.Dirty |= MKills | MKillInOnce | MMaxKill | MScore;
            kill.Killer = new Push.PRO_KillUnit { Id = killer.User.Uid, KillInOnce = k.KillInOnce, MaxKillOneLife = k.MaxKillOneLife };
            d.Deads++;
            d.State |= Dead;
            d.BallNum = 0;
            d.KillInOnce = 0;
            d.MaxKillOneLife = 0;
            dead.Dirty |= MDeads | MState | MBall | MKillInOnce | MMaxKill;
            r.Kills.Add(kill);
            // the dead player's balloon stays where it fell
            var balloon = new PRO_Physics { Uid = dead.User.Uid, ItemId = nextItem++, Cfgid = (uint)RandomItemID.DEATH_EXP, Pos = d.Pos, OriPos = d.Pos, ApearTime = Now };
            r.Items.Add(balloon);
            r.Changed.Add(balloon);
        }

        // A star (its cell index) or an item (its ItemId).
        bool Eat(Player p, uint id)
        {
            Room r = p.User.Room;
            PRO_Physics item = r.Items.FirstOrDefault(i => i.ItemId == id);
            if (r.Foods.Remove(id))
            {
                p.Info.Update.EatenExpFoods.Add(id);
                r.Respawn[id] = r.Index + 30;
                p.Info.Update.Score += 1;
                AddExp(p, 10);
            }
            else if (item != null)
            {
                r.Items.Remove(item);
                item.Distroy = true;
                item.HitId = p.User.Uid;
                r.Changed.Add(item);
                p.Info.Update.Score += 10;
                if (item.Cfgid >= 920010 && item.Cfgid <= 920020 && buffs.Count > 0)
                {
                    // a skill item gives a buff of buffs.xml for its param seconds
                    XmlElement buff = buffs[(int)(item.Cfgid - 920010) % buffs.Count];
                    p.Info.Update.SkillId = Attr(buff, "buffType");
                    p.SkillEnd = r.Index + 10 * Attr(buff, "param");
                    p.Dirty |= MSkill;
                }
            }
            else
                return false;
            p.Dirty |= MScore;
            return true;
        }

        // Level +1 every 100 exp; the client counts a skill point per level above 1.
        static void AddExp(Player p, uint n)
        {
            PRO_UserUpdate up = p.Info.Update;
            up.Exp += n;
            p.Dirty |= MExp;
            if (1 + up.Exp / 100 != up.Level)
            {
                up.Level = 1 + up.Exp / 100;
                p.Dirty |= MLevel;
            }
        }
    }
}
