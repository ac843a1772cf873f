using System.Collections.Generic;

namespace InsuranceHelper.Database
{
    /// <summary>
    /// The defaults that DefaultConfig keeps in defaultConfig.xml, one Config per salesman.
    /// </summary>
    public class UserConfig
    {
        public List<Config> Configs { get; set; } = new List<Config>();
    }

    public class Config
    {
        public string ManNo { get; set; }
        public List<StartOption> Options { get; set; } = new List<StartOption>();
        public List<Channel> Channels { get; set; } = new List<Channel>();
        public List<Url> Urls { get; set; } = new List<Url>();
        public List<Account> Accounts { get; set; } = new List<Account>();
    }

    public class StartOption
    {
        public string CompId { get; set; }
        public string OptionName { get; set; }
    }

    public class Channel
    {
        public string CompId { get; set; }
        public string ChannelId { get; set; }
    }

    public class Url
    {
        public string ChannelId { get; set; }
        public string UrlId { get; set; }
    }

    public class Account
    {
        public string UrlId { get; set; }
        public string AccountId { get; set; }
    }
}
