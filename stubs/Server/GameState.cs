// Stand-in for the game's servers: the accounts, roles and keys they keep, in memory only.
using System;
using System.Collections.Generic;
using System.IO;

namespace ServerStandIn
{
    /// <summary>An account of the login server.</summary>
    public class Account
    {
        public long UserID;
        public string Name;
        public string Password;
        /// <summary>Handed out by each successful HTTP login; the game server checks it.</summary>
        public string Token;
        public readonly List<Role> Roles = new List<Role>();
    }

    /// <summary>A role (character) of an account on the game server.</summary>
    public class Role
    {
        public long Id;
        public string Name;
        public int Job;
        public int Sex;
        public int Icon;
        public int Stature;
        public int Country;
        public int CharacterModelId;
        public int Level = 1;
        public long Exp;
        public long MapId;
        public int MapModelId;
        public float X;
        public float Z;
        public uint Hp;
        public uint MaxHp;
        public uint Mp;
        public uint MaxMp;
        public int Speed;
        public int Power;
        /// <summary>Stamina (PlayerAttribute.power), which dungeons take (GameDungeons.cs); Power is fight power.</summary>
        public int Stamina = GameState.START_STAMINA;
        public int Money;
        public int Gold;
        public int BindGold;
        /// <summary>The server asks the client to rename this role (ResNeedRename) at each token login.</summary>
        public bool NeedRename;
        /// <summary>PK (attack) mode, a PkStateType value (GameWorld.cs).</summary>
        public int PkState;
        /// <summary>Line (channel) of its map the role is on, 1..GameTcp.LINES (GameWorld.cs).</summary>
        public int Line = GameTcp.LINE;
        /// <summary>Hot-key slot to value, sent as ResRoleBaseproperty.hotkeyStr.</summary>
        public readonly SortedDictionary<int, int> HotKeys = new SortedDictionary<int, int>();
        /// <summary>Items in the bag (gridId = slot), in the warehouse, and worn (equipAttribute.equipPos), as the messages carry them.</summary>
        public readonly List<com.game.proto.ItemAttribute> Bag = new List<com.game.proto.ItemAttribute>();
        public readonly List<com.game.proto.ItemAttribute> Store = new List<com.game.proto.ItemAttribute>();
        public readonly List<com.game.proto.ItemAttribute> Equips = new List<com.game.proto.ItemAttribute>();
        /// <summary>Learned skill id to its level (ResLearnedSkill).</summary>
        public readonly SortedDictionary<int, int> Skills = new SortedDictionary<int, int>();
        /// <summary>Titles, achievements and the other item/growth state (GameItems.cs).</summary>
        public readonly RoleItems Items = new RoleItems();
        /// <summary>Mail, relations, team, shop and auction state (GameTrade.cs).</summary>
        public readonly RoleTrade Trade = new RoleTrade();
        /// <summary>Welfare, gift-code, VIP and recharge state (GameRewards.cs).</summary>
        public readonly RoleRewards Rewards = new RoleRewards();
        /// <summary>Quests and activity state (GameActivities.cs).</summary>
        public readonly RoleActivities Activities = new RoleActivities();
        /// <summary>Dungeon and stamina state (GameDungeons.cs).</summary>
        public readonly RoleDungeons Dungeons = new RoleDungeons();
    }

    /// <summary>
    /// Everything the stand-in servers know. All reads and writes happen under lock(this).
    /// </summary>
    public class GameState
    {
        /// <summary>Map model id (mapconfig MapID) a new role starts on; its instance id is the same number.</summary>
        public const int MAP_ID = 1;
        public const float START_X = 10f;
        public const float START_Z = 10f;
        public const int START_HP = 100;
        public const int START_MP = 50;
        /// <summary>Stamina a new role has: the level-1 maximum of the client's q_playerexp.</summary>
        public const int START_STAMINA = 100;
        /// <summary>Move speed in the client's units (Player.cs: distance per second * 1000).</summary>
        public const int START_SPEED = 6000;
        /// <summary>The role-select screen has three slots.</summary>
        public const int MAX_ROLES = 3;
        /// <summary>Goods (q_goods q_id) each new role starts with in its bag.</summary>
        public const int START_SWORD = 10001;
        public const int START_POTION = 20001;
        /// <summary>Quick HP potions (q_UseType 3, the quick-potion button's kind) each new role starts with.</summary>
        public const int START_QUICK_POTION = 20101;

        public readonly List<Account> Accounts = new List<Account>();
        /// <summary>Names of accounts whose login answers 1001 (activation by CD key) until a valid key is used.</summary>
        public readonly HashSet<string> NeedActivation = new HashSet<string>();
        /// <summary>CD keys that activate an account, each once.</summary>
        public readonly HashSet<string> ValidCdKeys = new HashSet<string>();
        public readonly HashSet<string> UsedCdKeys = new HashSet<string>();
        /// <summary>Words a role name may not contain (the client's badwords list).</summary>
        public readonly List<string> BadWords = new List<string>();
        /// <summary>Guilds, their members and applicants (GameGuild.cs).</summary>
        public readonly GuildBook Guilds = new GuildBook();
        public readonly CityWarBook CityWar = new CityWarBook();
        /// <summary>The wanted list: bounties posted on roles, newest first (GameActivities.cs).</summary>
        public readonly List<com.game.proto.BountyInfo> Bounties = new List<com.game.proto.BountyInfo>();
        /// <summary>Field bosses (monster id) and when each comes back (ms since 1970; 0 = up) (GameActivities.cs).</summary>
        public readonly Dictionary<int, long> FieldBosses = new Dictionary<int, long> { { 30101, 0 }, { 30102, 0 } };

        private long nextUserID = 10001;
        private long nextRoleID = 100001;
        private long nextItemID = 500001;

        public Account FindAccount(string name)
        {
            lock (this)
            {
                return Accounts.Find(a => a.Name == name);
            }
        }

        public Account FindAccount(long userID)
        {
            lock (this)
            {
                return Accounts.Find(a => a.UserID == userID);
            }
        }

        public Account AddAccount(string name, string password)
        {
            lock (this)
            {
                Account account = new Account { UserID = nextUserID++, Name = name, Password = password };
                Accounts.Add(account);
                return account;
            }
        }

        /// <summary>A new level-1 role at the start point of MAP_ID.</summary>
        public Role AddRole(Account account, string name, int job, int sex, int characterModelId)
        {
            lock (this)
            {
                Role role = new Role
                {
                    Id = nextRoleID++, Name = name, Job = job, Sex = sex, CharacterModelId = characterModelId,
                    MapId = MAP_ID, MapModelId = MAP_ID, X = START_X, Z = START_Z,
                    Hp = START_HP, MaxHp = START_HP, Mp = START_MP, MaxMp = START_MP, Speed = START_SPEED,
                };
                // Starting items: a sword (goods 10001) and five HP potions (goods 20001).
                role.Bag.Add(NewItem(START_SWORD, 1, 0));
                role.Bag.Add(NewItem(START_POTION, 5, 1));
                role.Bag.Add(NewItem(START_QUICK_POTION, 3, 2));
                account.Roles.Add(role);
                return role;
            }
        }

        /// <summary>A new item of goods MODELID (a q_goods q_id) with COUNT pieces in bag slot GRIDID; each item gets its own id.</summary>
        public com.game.proto.ItemAttribute NewItem(int modelId, int count, int gridId)
        {
            lock (this)
            {
                return GameTcp.WithGemHoles(new com.game.proto.ItemAttribute { id = nextItemID++, type = 500, modelId = modelId, count = count, gridId = gridId });
            }
        }

        public Role FindRole(string name)
        {
            lock (this)
            {
                foreach (Account account in Accounts)
                {
                    Role role = account.Roles.Find(r => r.Name == name);
                    if (role != null)
                    {
                        return role;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The stand-in's settings (Program reads the file named by its start argument, else
        /// stubs/Server/settings.txt), one a line, "#" a comment: "activate ACCOUNT" an account whose
        /// login asks for an activation code, "cdkey KEY" a code that activates one, once;
        /// "rename ACCOUNT PASSWORD ROLE" an account holding a role the server asks to rename.
        /// </summary>
        public void LoadSettings(IEnumerable<string> lines)
        {
            lock (this)
            {
                foreach (string line in lines)
                {
                    string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (w.Length == 2 && w[0] == "activate")
                    {
                        NeedActivation.Add(w[1]);
                    }
                    else if (w.Length == 2 && w[0] == "cdkey")
                    {
                        ValidCdKeys.Add(w[1]);
                    }
                    else if (w.Length == 4 && w[0] == "rename")
                    {
                        AddRole(FindAccount(w[1]) ?? AddAccount(w[1], w[2]), w[3], 1, 1, 5004).NeedRename = true;
                    }
                }
            }
        }

        public bool HasBadWord(string name)
        {
            lock (this)
            {
                foreach (string word in BadWords)
                {
                    if (word.Length > 0 && name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the badwords list the client ships (asset "badwords" of bundle xml_words_badwords,
        /// one word a line, DataManager.LoadWords), found by searching upward from the current and
        /// the base directory for Assets/; no file leaves the list empty.
        /// </summary>
        public void LoadBadWords()
        {
            string bundle = FindUp(Path.Combine("Assets", "StreamingAssets", "Android", "xml_words_badwords.unity3d"));
            string[] files = bundle != null && Directory.Exists(bundle) ? Directory.GetFiles(bundle, "badwords*") : new string[0];
            if (files.Length == 0)
            {
                return;
            }
            string file = files[0];
            lock (this)
            {
                BadWords.Clear();
                foreach (string line in File.ReadAllLines(file))
                {
                    string word = line.Trim();
                    if (word.Length > 0)
                    {
                        BadWords.Add(word);
                    }
                }
            }
        }

        /// <summary>The first existing file or folder at relativePath in the current or base directory or one of their parents.</summary>
        public static string FindUp(string relativePath)
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string path = Path.Combine(dir.FullName, relativePath);
                    if (File.Exists(path) || Directory.Exists(path))
                    {
                        return path;
                    }
                }
            }
            return null;
        }
    }
}
