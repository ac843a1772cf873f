/*
 * Keeps default choices for options, channels, URLs and accounts in one XML file under the local
 * application data folder. The constructor finds the file and calls findUserConfig. That call
 * loads the static UserConfig once and picks the Config whose ManNo matches this instance. The
 * Set, Get and Clear methods then read and edit that Config's four lists in memory only. Nothing
 * reaches disk until Save serializes the whole shared UserConfig, with the entries for every
 * ManNo, and Delete removes the file and resets both the shared set and this instance's entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using InsuranceHelper.Database;

namespace InsuranceHelper
{
    public  class DefaultConfig
    {
        /// <summary>
        /// userConfig is static, so every instance shares it, while config belongs to each instance.
        /// findUserConfig only fills a field that is still null, so once userConfig is set, later
        /// instances keep the loaded data and take their own manNo's entry from it.
        /// </summary>
        private static UserConfig userConfig;
        /// <summary>
        /// The entry for this instance's manNo inside userConfig. It is the same object held in
        /// userConfig.Configs, so edits made through it are what Save writes out.
        /// </summary>
        private Config config;
        private string manNo = "";
        /// <summary>
        /// Set once in the constructor to the Insurance\defaultConfig.xml path. Every load, save
        /// and delete uses it.
        /// </summary>
        private string fullFileName = "";
        
        public DefaultConfig(string manNo)
        {
  

            this.manNo = manNo;
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // An empty folder path falls back to the application's startup folder, so the file
            // still gets a directory.
            if (path == "")
            {
                path = Application.StartupPath;
            }
            // Paths are joined with a literal backslash, so this layout assumes Windows path
            // syntax.
            string dir = path + "\\Insurance";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            fullFileName = dir + "\\defaultConfig.xml";
            try
            {
                  // If loading fails (for example, unreadable XML), the file is deleted and
                  // loading runs again. With the file gone, a fresh empty set is built. Any second
                  // failure is swallowed, and the instance then works with whatever the
                  // fields already hold.
                  findUserConfig();
            }
            catch (Exception)
            {
                try
                {
                    File.Delete(fullFileName);
                    findUserConfig();
                }
                catch (Exception)
                {
                }
            }
          
            
        }

        /// <summary>
        /// 清除默认
        /// </summary>
        public void ClearDefaultOption(string compId)
        {
            // Options are keyed by company id. Only the first match is removed, so if a loaded
            // file held duplicates, GetDefaultOptionName would then return the next one.
            // SetDefaultOption never adds a second entry for the same key.
            IEnumerable<StartOption> q = from x in config.Options
                                         where x.CompId == compId
                                         select x;

            if (q.Count() != 0)
            {
                config.Options.Remove(q.First());
            }

        }

        /// <summary>
        /// 清除地点
        /// </summary>
        public void ClearDefaultChannel(string compId)
        {
            // Same pattern for channels, also keyed by company id. When nothing matches, the list
            // is left untouched.
            IEnumerable<Channel> q = from x in config.Channels
                                     where x.CompId == compId
                                     select x;

            if (q.Count() != 0)
            {
                config.Channels.Remove(q.First());
            }


        }

        /// <summary>
        /// 清除Url
        /// </summary>

        public void ClearDefaultUrl(string channelId)
        {
            // URLs are keyed by channel id, not company id, so defaults form a chain: company to
            // channel, channel to URL, URL to account. Clearing a channel does not clear the URL
            // stored under it.
            IEnumerable<Url> q = from x in config.Urls
                                 where x.ChannelId == channelId
                                 select x;


            if (q.Count() != 0)
            {
                config.Urls.Remove(q.First());
            }


        }

        /// <summary>
        /// 清除账号
        /// </summary>
        public void ClearDefaultAccount(string urlId)
        {
            // Accounts are keyed by URL id. Only the first match is removed, and nothing is saved
            // until Save.
            IEnumerable<Account> q = from x in config.Accounts
                                     where x.UrlId == urlId
                                     select x;

            if (q.Count() != 0)
            {
                config.Accounts.Remove(q.First());
            }


        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultOption(string compId, string optionName)
        {
            IEnumerable<StartOption> q = from x in config.Options
                                         where x.CompId == compId
                                         select x;

            // When compId has no entry, a new one is appended; otherwise the existing entry's name
            // is overwritten. For example, SetDefaultOption("A","x") then
            // SetDefaultOption("A","y") leaves one entry for A with OptionName "y".
            if (q.Count() == 0)
            {
                config.Options.Add(new StartOption() { CompId = compId, OptionName = optionName });
            }
            else
            {

                q.First().OptionName = optionName;
            }


        }

        /// <summary>
        /// 设置默认渠道
        /// </summary>
        public void SetDefaultChannel(string compId, string channelId)
        {
            // Same insert-or-update as SetDefaultOption, here for the channel stored for a
            // company.
            IEnumerable<Channel> q = from x in config.Channels
                                     where x.CompId == compId
                                     select x;

            if (q.Count() == 0)
            {
                config.Channels.Add(new Channel() { CompId = compId, ChannelId = channelId });
            }
            else
            {

                q.First().ChannelId = channelId;
            }
        }

        /// <summary>
        /// 设置默认Url
        /// </summary>
        public void SetDefaultUrl(string channelId, string urlId)
        {
            // Insert-or-update keyed by channel id. Changing a company's default channel leaves
            // the URL defaults of other channels in place.
            IEnumerable<Url> q = from x in config.Urls
                                 where x.ChannelId == channelId
                                 select x;

            if (q.Count() == 0)
            {
                config.Urls.Add(new Url() { ChannelId = channelId, UrlId = urlId });
            }
            else
            {

                q.First().UrlId = urlId;
            }


        }

        /// <summary>
        /// 设置默认账户
        /// </summary>
        public void SetDefaultAccount(string urlId, string accountId)
        {
            // Insert-or-update keyed by URL id.
            IEnumerable<Account> q = from x in config.Accounts
                                     where x.UrlId == urlId
                                     select x;

            if (q.Count() == 0)
            {
                config.Accounts.Add(new Account() { UrlId = urlId, AccountId = accountId });
            }
            else
            {

                q.First().AccountId = accountId;
            }


        }

        /// <summary>
        /// 获取默认险种
        /// </summary>

        public string GetDefaultOptionName(string compId)
        {
            IEnumerable<StartOption> q = from x in config.Options
                                         where x.CompId == compId
                                         select x;

            // Returns null, not an empty string, when compId has no entry, so a caller can tell a
            // missing default from a stored empty name.
            if (q.Count() > 0)
            {
                return q.First().OptionName;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// 获取默认地点
        /// </summary>

        public string GetDefaultChannelId(string compId)
        {
            IEnumerable<Channel> q = from x in config.Channels
                                     where x.CompId == compId
                                     select x;

            // Null when no channel is stored for the company. If there are duplicate entries, the
            // first one in list order wins.
            if (q.Count() > 0)
            {
                return q.First().ChannelId;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// 获取默认Url
        /// </summary>

        public string GetDefaultUrlId(string channelId)
        {
            IEnumerable<Url> q = from x in config.Urls
                                 where x.ChannelId == channelId
                                 select x;

            // Lookup by channel id, null when none is stored.
            if (q.Count() > 0)
            {
                return q.First().UrlId;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// 获取默认账户
        /// </summary>

        public string GetDefaultAccountId(string urlId)
        {
            IEnumerable<Account> q = from x in config.Accounts
                                     where x.UrlId == urlId
                                     select x;

            // Lookup by URL id, null when none is stored.
            if (q.Count() > 0)
            {
                return q.First().AccountId;
            }
            else
            {
                return null;
            }

        }


        

        /// <summary>
        /// Three steps, each filling only what is still missing: create or load the shared
        /// UserConfig, find this manNo's Config in it, then add a new Config when none matched.
        /// </summary>
        private   void findUserConfig()
        {
            // With no file, the shared userConfig is replaced by a new set even if an earlier
            // instance had already loaded one. This manNo's Config is created and added right
            // away, so the later steps pass over it.
            if (!File.Exists(fullFileName))
            {
                userConfig = new UserConfig();
                config = new Config();
                config.ManNo = manNo;

                userConfig.Configs.Add(config);
            }


            if (userConfig == null)
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(UserConfig));

                using (StreamReader streamReader = new StreamReader(fullFileName))
                {
                    // Should this yield null, reading userConfig.Configs below throws. The
                    // constructor's catch then deletes the file and retries.
                    userConfig = xmlSerializer.Deserialize(streamReader) as UserConfig;

                }


            }

            if (config == null)
            {
                
                  // Takes the first Config whose ManNo matches. Any further matches stay in the
                  // set and are saved back, but are never read.
                  IEnumerable<Config> q = from x in userConfig.Configs
                                   where x.ManNo == manNo
                                   select x;

                  if (q.Count() > 0)
                  {
                      config = q.First();

                  }
               
            }

            // A manNo not yet in the file gets a new Config added to the shared set, so it is
            // written out on the next Save.
            if (config == null)
            {
                config = new Config();
                config.ManNo = manNo;

                userConfig.Configs.Add(config);
            }
           
            
        }

       

        /// <summary>
        /// Writes the whole shared userConfig, so one instance's Save also stores changes made
        /// through other instances that share it.
        /// </summary>
        public void Save()
        {
            try
            {
                // FileMode.Create truncates an existing file or creates a new one, so the file
                // ends up holding exactly the current in-memory set.
                using (FileStream stream = new FileStream(fullFileName, FileMode.Create))
                {
                    XmlSerializer xm = new XmlSerializer(typeof(UserConfig));
                    xm.Serialize(stream, userConfig);

                    stream.Close();
                }

            }
            catch (Exception ex)
            {

                // A failure is shown to the user with the exception text and is not rethrown, so
                // callers can't tell whether the save succeeded.
                MessageBox.Show("配置文件保存失败:" + ex.Message);
            }


        }

        /// <summary>
        /// 删除所有配置
        /// </summary>
        public void Delete()
        {
            // The file is removed at once. The in-memory reset below reaches disk only through a
            // later Save.
            if (File.Exists(fullFileName))
            {
                File.Delete(fullFileName);
            }

            // This instance gets a new empty Config, and the shared userConfig is replaced by a
            // set holding only it. Entries for every other manNo are dropped from memory too.
            config = new Config();
            config.ManNo = manNo;
            userConfig = new UserConfig();
            userConfig.Configs.Add(config);
        }
    }
}
