/*
 * Maps the game's XML configuration, rooted at Root, onto GameConfigure through XmlSerializer:
 * each child element fills one field, and the nested classes take their values from attributes. An
 * absent element leaves its field null, except gameShowInfo, whose initializer keeps an
 * all-default GameShowInfo. NewServerInfo and RecommendServer keep their str text raw and hand it
 * to Helper.GetIntsByJsonBig_No only when a list is requested.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

        [XmlRoot("Root")]
        public class GameConfigure
    {
            [XmlElement("Resource")]
            public ResourceUrl RUrl;

            [XmlElement("LocalNet")]
            public LocalNet LNet;

            [XmlElement("DebugNet")]
            public DebugNet DNet;

            [XmlElement("OuterNet")]
            public OuterNet ONet;

            [XmlElement("Version")]
            public Version Ver;

        [XmlElement("NewServerInfo")]
        public NewServerInfo newServerInfo;

        [XmlElement("RecommendServer")]
        public RecommendServer recommendServer;

        [XmlElement("NoticeTips")]
            public NoticeTips NoticeStr;

            [XmlElement("UpdateTips")]
            public UpdateTips UpdateStr;

            [XmlElement("APIInfo")]
            public APIInfo ApiInfo;

            /// <summary>
            /// Readers get GameType 0 and false flags instead of null when the GameShowInfo element
            /// is missing.
            /// </summary>
            [XmlElement("GameShowInfo")]
            public GameShowInfo gameShowInfo = new GameShowInfo();
    }

    [XmlRootAttribute("APIInfo")]
    public class APIInfo
    {
        /// <summary>
        /// Each value stays null when its attribute is absent.
        /// </summary>
        string apiurl;
        string appid;
        string fr;
        [XmlAttributeAttribute("apiurl")]
        public string ApiUrl
        {
            get
            {
                return this.apiurl;
            }
            set
            {
                this.apiurl = value;
            }
        }
        [XmlAttributeAttribute("appid")]
        public string AppID
        {
            get
            {
                return this.appid;
            }
            set
            {
                this.appid = value;
            }
        }

        [XmlAttributeAttribute("fr")]
        public string FR
        {
            get
            {
                return this.fr;
            }
            set
            {
                this.fr = value;
            }
        }
    }

    [XmlRootAttribute("NewServerInfo")]
    public class NewServerInfo
    {
        string newServers;
        [XmlAttributeAttribute("str")]
        public string Newservers
        {
            get
            {
                return this.newServers;
            }
            set
            {
                this.newServers = value;
            }
        }

        /// <summary>
        /// Parsed anew on every call rather than cached, so each call repeats the work and reflects
        /// the current Newservers text.
        /// </summary>
        public List<int> GetNewServerList()
        {
            //处理newServers
            return Helper.GetIntsByJsonBig_No(Newservers);
        }
    }

    [XmlRootAttribute("RecommendServer")]
    public class RecommendServer
    {
        string recommend;

        /// <summary>
        /// Same attribute name str as NewServerInfo, read here from the RecommendServer element.
        /// </summary>
        [XmlAttributeAttribute("str")]
        public string Recommend
        {
            get
            {
                return recommend;
            }
            set
            {
                recommend = value;
            }

        }
        public List<int> GetRecommendServerList()
        {
            //解析字符串成数组
            return Helper.GetIntsByJsonBig_No(Recommend);
        }
    }

    [XmlRootAttribute("GameShowInfo")]
    public class GameShowInfo
    {
        /// <summary>
        /// A bool attribute must read true, false, 1 or 0; other text, such as True, makes
        /// deserialization throw, and an absent one leaves false.
        /// </summary>
        [XmlAttributeAttribute("GameType")]
        public int GameType;

        /// <summary>
        /// Several field names differ from their XML names: ChargeFirstOff reads FirstChargeOff,
        /// ChargeDoubleOff reads ChargeDouble, KEYOff reads CD-KEYOff, and the two war fields read
        /// attributes ending in Key, so search by the attribute string.
        /// </summary>
        [XmlAttributeAttribute("FirstChargeOff")]
        public bool ChargeFirstOff;


        [XmlAttributeAttribute("ChargeOff")]
        public bool ChargeOff;


        [XmlAttributeAttribute("LoginTipOff")]
        public bool LoginTipOff;

        [XmlAttributeAttribute("ADOff")]
        public bool ADOff;

        [XmlAttributeAttribute("UpdateOff")]
        public bool UpdateOff;


        [XmlAttributeAttribute("RewardOnlineOff")]
        public bool RewardOnlineOff;

        [XmlAttributeAttribute("FunctionTransformOff")]
        public bool FunctionTransformOff;

        [XmlAttributeAttribute("DaimonOff")]
        public bool DaimonOff;

        [XmlAttributeAttribute("DrawOff")]
        public bool DrawOff;

        [XmlAttributeAttribute("EquipOff")]
        public bool EquipOff;

        [XmlAttributeAttribute("LorderOff")]
        public bool LorderOff;


        [XmlAttributeAttribute("ChargeDouble")]
        public bool ChargeDoubleOff;

        [XmlAttributeAttribute("CD-KEYOff")]
        public bool KEYOff;


        [XmlAttributeAttribute("FaceBookOff")]
        public bool FACEBOOKOFF;

        [XmlAttributeAttribute("BalanceWarKey")]
        public bool balanceWarKEYOff;

        [XmlAttributeAttribute("CrossServerWarKey")]
        public bool crossServerWarKEYOff;

        /// <summary>
        /// OccLimitKey and the final SandBoxMode string are kept as raw text, null when absent;
        /// this class does not parse them.
        /// </summary>
        [XmlAttributeAttribute("OccLimit")]
        public string OccLimitKey;

        [XmlAttributeAttribute("VIPKey")]
        public bool vipKey;

        [XmlAttributeAttribute("RoleModelChose")]
        public bool RoleModelChose;

        [XmlAttributeAttribute("PayOutSideOpen")]
        public bool PayOutSideOpen;

        [XmlAttributeAttribute("MYCARDSandBoxMode")]
        public string MYCARDSandBoxMode;

    }
