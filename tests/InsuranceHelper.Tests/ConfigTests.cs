using System;
using System.Collections.Generic;
using System.Reflection;
using InsuranceHelper;
using InsuranceHelper.Database;
using Xunit;

namespace InsuranceHelper.Tests
{
    public class ConfigTests
    {
        /// <summary>A new start of the program: DefaultConfig's shared field is empty again.</summary>
        internal static void RestartDefaultConfig()
        {
            typeof(DefaultConfig).GetField("userConfig", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void DefaultConfig_SavesAndReadsBackDefaultAccount()
        {
            RestartDefaultConfig();
            var cfg = new DefaultConfig("t-default");
            cfg.SetDefaultAccount("url-1", "acc-9");
            cfg.Save();
            RestartDefaultConfig();
            Assert.Equal("acc-9", new DefaultConfig("t-default").GetDefaultAccountId("url-1"));
        }

        [Fact]
        public void CacheData_WritesReadsAndRewritesRecords()
        {
            var data = new CacheData("t-cache-" + Guid.NewGuid().ToString("N"));
            data.Add(new CacheInfo { ID = "1", Name = "阳光", PolicyNo = "P1", Checked = true });
            data.Add(new CacheInfo { ID = "2", Name = "阳光", TouPolicyNo = "T2" });
            data.Add(new CacheInfo { ID = "1", PolicyNo = "repeat" });
            var read = data.Read();
            Assert.Equal(2, read.Count);
            Assert.Equal("P1", read["1"].PolicyNo);
            Assert.False(read["1"].Checked);
            read.Remove("1");
            data.Save(read);
            Assert.Equal(new[] { "2" }, new List<string>(data.Read().Keys));
        }

        [Fact]
        public void CompanyConfig_SetsFlagsOfACodeAndResetsThemForTheNext()
        {
            var custom = new Customize { CompCode = "07101", ShowJs = true };
            var cc = CompanyConfig.Instance;
            cc.UpdateConfig(custom, new InsCompInfo { ClientCode = "qhbx", isEditBusidate = 1 });
            Assert.True(cc.ShowBaoDanNo && cc.ShowBusiDate && cc.ShowDaliyJs);
            Assert.Equal(CompanyConfig.OpenType.Chrome, cc.OpenWebType);
            cc.UpdateConfig(new Customize(), new InsCompInfo { ClientCode = "none" });
            Assert.False(cc.ShowBaoDanNo || cc.ShowBusiDate || cc.ShowTouBaoDanNo || cc.ShowDaliyJs);
            Assert.Equal(CompanyConfig.OpenType.Default, cc.OpenWebType);
            Assert.Equal("投保单号", cc.TouBaoDanName);
        }

        [Fact]
        public void BaoDanChoicJudgment_AcceptsAndRejectsANumberForAType()
        {
            var saved = MyApplication.CurInsCompInfo;
            try
            {
                MyApplication.CurInsCompInfo = null;
                Assert.False(BaoDanChoicJudgment.BaoDanChoicJudg("", "ABCDEFG0301XXXX", "1"));
                MyApplication.CurInsCompInfo = new InsCompInfo { ClientCode = "ya" };
                Assert.True(BaoDanChoicJudgment.BaoDanChoicJudg("", "ABCDEFG0301XXXX", "1"));
                Assert.False(BaoDanChoicJudgment.BaoDanChoicJudg("", "ABCDEFG0301XXXX", "0"));
                Assert.True(BaoDanChoicJudgment.BaoDanChoicJudg("", "ABCDEFG0306XXXX", "0"));
            }
            finally { MyApplication.CurInsCompInfo = saved; }
        }

        [Fact]
        public void MultiPlayer_BitmapLoads()
        {
            Assert.Equal(16, MultiPlayer.Properties.Resources.n4t2s1.Width);
        }
    }
}
