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
        public int Money;
        public int Gold;
        public int BindGold;
        /// <summary>The server asks the client to rename this role (ResNeedRename) at each token login.</summary>
        public bool NeedRename;
        /// <summary>Hot-key slot to value, sent as ResRoleBaseproperty.hotkeyStr.</summary>
        public readonly SortedDictionary<int, int> HotKeys = new SortedDictionary<int, int>();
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
        /// <summary>Move speed in the client's units (Player.cs: distance per second * 1000).</summary>
        public const int START_SPEED = 6000;
        /// <summary>The role-select screen has three slots.</summary>
        public const int MAX_ROLES = 3;

        public readonly List<Account> Accounts = new List<Account>();
        /// <summary>Names of accounts whose login answers 1001 (activation by CD key) until a valid key is used.</summary>
        public readonly HashSet<string> NeedActivation = new HashSet<string>();
        /// <summary>CD keys that activate an account, each once.</summary>
        public readonly HashSet<string> ValidCdKeys = new HashSet<string>();
        public readonly HashSet<string> UsedCdKeys = new HashSet<string>();
        /// <summary>Words a role name may not contain (the client's badwords list).</summary>
        public readonly List<string> BadWords = new List<string>();

        private long nextUserID = 10001;
        private long nextRoleID = 100001;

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
                account.Roles.Add(role);
                return role;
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
