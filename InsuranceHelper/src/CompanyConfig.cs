/*
 * Holds one set of display switches and a browser-engine choice for the quoting screens, and
 * rebuilds them from a customization record and a company record. UpdateConfig works in three
 * steps. It first clears the flags it manages, then copies three display flags from the
 * customization record, then applies overrides per ClientCode in one switch. Every case only turns
 * flags on, picks Chrome or replaces the label; none turns a flag off. The shared static instance
 * is built by the empty constructor, so until UpdateConfig runs on it every flag is false, the
 * label is null and the engine is OpenType.Default.
 */
using System;
using System.Linq;
using InsuranceHelper.Database;

namespace InsuranceHelper
{
    /// <summary>
    /// 配置项
    /// 
    /// 一刀切的配置，包括打开网站类型，等等。
    /// </summary>
    public class CompanyConfig
    {
        #region IE还是google内核的，纠结了这么久，终于解决了。不用再想折中的办法了。
        /// <summary>
        /// Every read returns the object created by the initializer below, because nothing in this
        /// class assigns the field again. Calling UpdateConfig on this object changes what every
        /// reader of Instance sees.
        /// </summary>
        public static CompanyConfig Instance { get { return defaultInstance; } }
        /// <summary>
        /// The constructor sets nothing, so this object holds type defaults for every property
        /// until UpdateConfig is called on it.
        /// </summary>
        private static CompanyConfig defaultInstance = new CompanyConfig();

        /// <summary>
        /// The engine choice is stored in OpenWebType. UpdateConfig assigns only Default and
        /// Chrome, and never picks InternetExplorer or IE11.
        /// </summary>
        public enum OpenType
        {
            /// <summary>
            /// This is the first member, with value zero, so it is also what OpenWebType holds on a
            /// fresh CompanyConfig before any update.
            /// </summary>
            Default,
            Chrome,
            InternetExplorer,
            IE11
        }
        #endregion

        /// <summary>
        /// 默认投报保单号
        /// </summary>
        public string TouBaoDanName { get; set; }
        /// <summary>
        /// 展示投保人手机
        /// </summary>
        public bool showVoteManTel { get; set; }
        /// <summary>
        /// 展示会员卡，有些会员卡必须输入，但如果是车险就不能输入???
        /// </summary>
        public bool showMemberNo { get; set; }
        /// <summary>
        /// 展示投保单号
        /// </summary>
        public bool ShowTouBaoDanNo { get; set; }
        /// <summary>
        /// 展示保单号
        /// </summary>
        public bool ShowBaoDanNo { get;  set; }
        /// <summary>
        /// 展示商业生效日期
        /// </summary>
        public bool ShowBusiDate { get; set; }
        /// <summary>
        /// 展示日均金额
        /// </summary>
        public bool ShowDaliyJs { get; set; }
        /// <summary>
        /// 展示投保人身份证
        /// </summary>
        public bool ShowAddman { get; set; }
        /// <summary>
        /// 展示出单日期
        /// </summary>
        public bool ShowCreateDate { get;  set; }
        /// <summary>
        /// 预约类型，是否公共盘，是否显示盘，已提交……
        /// 太公共了，放哪个类，研究下
        /// </summary>
        public bool HasGongBaoSubmit { get; set; }
        /// <summary>
        /// 展示税率
        /// </summary>
        public bool ShowTax { get; set; }
        
        /// <summary>
        /// 打开网站类型
        /// </summary>
        public OpenType OpenWebType { get; set; }
        /// <summary>
        /// 禁止空窗口，需要重写newwindow的事件；导致下面OpenWeb重写失效，c#不支持调用基类多级方法；
        /// 所以分开写，不用OpenWenbType判断
        /// </summary>
        public bool NoNavigateAboutBlank { get; set; }

        //构建配置对象
        public CompanyConfig()
        {
        }

        /// <summary>
        /// 将公司机构枚举，数据库内容转换为配置对象。
        /// </summary>
        /// <param name="customizeInfo"></param>
        /// <param name="compInfo"></param>
        public void UpdateConfig(Customize customizeInfo, InsCompInfo compInfo)
        {
            //先设置为默认不显示的
            ShowTax = false;
            // The reset has to come before the switch because the same object can be updated again
            // for another company. Without it, a flag turned on by the previous ClientCode would
            // carry over. showVoteManTel and showMemberNo are not reset here and nothing in
            // UpdateConfig assigns them, so they keep whatever value they already had.
            // TouBaoDanName and OpenWebType are reassigned further down instead.
            ShowTouBaoDanNo = false;
            this.ShowBaoDanNo = false;
            ShowBusiDate = false;
            ShowDaliyJs = false;
            ShowAddman = false;
            ShowCreateDate = false;

            // Both are cleared here as well, although HasGongBaoSubmit is set back to true just
            // before the switch.
            HasGongBaoSubmit = false;
            NoNavigateAboutBlank = false;

            #region 直接从数据库数据中复制
            //日均成本呢
            ShowDaliyJs = customizeInfo.ShowJs;
            // These three flags come straight from the customization record, and no case below
            // touches them, so they depend only on customizeInfo. A null customizeInfo throws on
            // the first read of it, before compInfo is used at all.
            ShowAddman = customizeInfo.ShowAddman;
            ShowCreateDate = customizeInfo.ShowCreateDate;
            // This is the default label for the application-number field. The yc, gy and xhh cases
            // replace it, tpy replaces it only when its URL test passes, and tp assigns the same
            // text again.
            this.TouBaoDanName = "投保单号";
            #endregion

            #region 用于生成报价的组件配置，以后这里就需要完善了。
            // This is the baseline engine for every code. It changes only where a case below picks
            // Chrome.
            this.OpenWebType = OpenType.Default;
            // No case sets this flag back to false, so after UpdateConfig returns HasGongBaoSubmit
            // is true for every ClientCode, including codes the switch does not list.
            this.HasGongBaoSubmit = true;

            // Matching is exact and case-sensitive. A null or unlisted ClientCode falls to default
            // and keeps the baseline: the copied flags and HasGongBaoSubmit as set, every other
            // flag false, the default label and OpenType.Default. For example, "xgsc" ends with
            // ShowBaoDanNo true, Chrome, HasGongBaoSubmit true, ShowTouBaoDanNo false and the
            // default label.
            switch (compInfo.ClientCode)
            {

                // zbtf, xzhlh, jt, xyg and dh are the only cases that turn on
                // NoNavigateAboutBlank. Every other code leaves it false from the reset.
                case "zbtf":
                    this.HasGongBaoSubmit = true;
                    this.ShowTouBaoDanNo = true;
                    this.ShowBaoDanNo = true;
                    this.NoNavigateAboutBlank = true;
                    break;
                case "xzbtf"://新众保太丰
                    this.ShowTouBaoDanNo = true;//国泰（续保无投保单号  投保单号页面右转页 而不是输入页面）
                    break;
                case "gsc":
                    this.HasGongBaoSubmit = true;
                    this.ShowBaoDanNo = true;//非车、支付完成状态查看保单号
                    break;
                case "xgsc":
                    this.HasGongBaoSubmit = true;
                    this.ShowBaoDanNo = true;
                    // A case changes the engine only through a line like this one. Codes without
                    // one stay on OpenType.Default.
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "gscv":
                    this.ShowBaoDanNo = true;//这里的BaoDanNo显示的是合同号，跟IE10完全不一样????
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "dj":
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;//都他妈的改，不改不行啊 车险业务工作流 chrome
                    CompanyConfig.Instance.ShowBusiDate = true;
                    break;
                // ht keeps the baseline unchanged, as am does further down.
                case "ht":
                    break;
                case "xht":
                    this.ShowBaoDanNo = true;
                    this.ShowTax = true;
                    this.ShowBusiDate = true;
                    break;
                case "yd":
                    this.ShowBaoDanNo = true;
                    break;
                case "ya":
                    this.ShowBaoDanNo = true;
                    this.ShowTouBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "dd":
                    this.ShowBaoDanNo = true;
                    break;
                case "xdd":
                    this.ShowBaoDanNo = true;
                    this.ShowBusiDate = true;
                    this.OpenWebType = OpenType.Chrome;//都他妈的改，不改不行啊
                    break;
                case "zy":
                    this.ShowBaoDanNo = true;
                    break;
                case "zj":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "zhlh":
                    this.ShowTouBaoDanNo = true;
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;//泰康黄页停售  必须通过车险业务工作流
                    break;
                case "xzhlh":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    this.NoNavigateAboutBlank = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "yc":
                    this.ShowTouBaoDanNo = true;
                    this.ShowBaoDanNo = true;
                    // yc shows both number fields and also replaces the label, so the
                    // application-number field appears under its own caption.
                    this.TouBaoDanName = "申请单号";
                    this.HasGongBaoSubmit = true;
                    break;
                case "jt"://成功显示投保，保单号在页面中，获取需获取两次。
                    this.ShowTouBaoDanNo = true;
                    this.ShowBaoDanNo = true;
                    this.NoNavigateAboutBlank = true;
                    break;
                // For ha, ShowBusiDate turns on only when CompCode is exactly "07101". With that
                // value the result is ShowBusiDate, ShowTouBaoDanNo and ShowBaoDanNo all true on
                // the Default engine. Any other CompCode, null included, leaves the date false
                // while both number fields still show.
                case "ha":
                    if (customizeInfo.CompCode == "07101")
                    {

                        this.ShowBusiDate = true;
                    }
                    this.ShowTouBaoDanNo = true;
                    this.ShowBaoDanNo = true;
                    break;
                case "xha":
                    this.ShowBaoDanNo = true;
                    break;
                case "astp":
                    this.ShowTouBaoDanNo = true;
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "tp":
                    this.ShowTouBaoDanNo = true;
                    // This assigns the same text that was set before the switch, so tp differs
                    // from the baseline only by showing the application-number field.
                    this.TouBaoDanName="投保单号";
                    break;
                case "xtp":
                    this.ShowTouBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;//都他妈的改，不改不行啊
                    break;
                case "pa":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "tpy"://"太平洋,保单号，测试
                    this.HasGongBaoSubmit = true;
                    // The test is an ordinal, case-sensitive substring match on CompUrl. When it
                    // fails, tpy shows neither number field and keeps the default label. A null
                    // CompUrl throws here.
                    if (compInfo.CompUrl.Contains("issue.cpic.com.cn"))
                    {
                        this.ShowTouBaoDanNo = true;
                        this.ShowBaoDanNo = true;
                        this.TouBaoDanName = "报价单号";
                    }
                    break;
                case "hndd":
                    this.ShowBaoDanNo = true;
                    break;
                // This uses the same CompCode test as ha, but only ShowBaoDanNo is shown besides
                // the optional date.
                case "ma":
                    if (customizeInfo.CompCode == "07101")
                    {

                        this.ShowBusiDate = true;
                    }
                    this.ShowBaoDanNo = true;
                    break;
                case "yg"://"益盈",保单号，需要日志查看
                    this.ShowBaoDanNo = true;
                    break;
                case "xyg"://"益盈",保单号，需要日志查看
                    this.NoNavigateAboutBlank = true;
                    this.ShowBaoDanNo = true;
                    break;
                case "xd":
                    this.ShowBaoDanNo = true;
                    //不进主页没法点明细啊，且自动查不出来，而且进去后才有隐藏iframe，跨境神坑
                    this.ShowTouBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "xxd":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "zycc":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                // bh uses the same CompCode-dependent date rule as ha and ma, and on top of it
                // shows only the policy number.
                case "bh":
                    if (customizeInfo.CompCode == "07101")
                    {

                        this.ShowBusiDate = true;
                    }
                    this.ShowBaoDanNo = true;
                    //打开日志，核保审批通过（这时候会有保单号会在请求中返回），或不通过（转人工之类不通过），才会最后保存一次，页面保留‘已保存状态’ 及保单号，（与大体工作流的小切别）
                    this.HasGongBaoSubmit = true;
                    break;
                case "ts":
                    this.ShowTouBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;//暂且保留hoop的逻辑，虽然已经没用了。
                case "am":
                    break;
                case "xa":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;//暂且保留hoop的逻辑，虽然已经没用了。
                case "lb":
                    this.ShowTouBaoDanNo = true;
                    this.ShowBusiDate = true;
                    this.HasGongBaoSubmit = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "hh"://生成保单号的弹出框自动关闭，后也通过修改程序逻辑得到保单号
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "ca":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "ct":
                    this.ShowBaoDanNo = true;
                    this.ShowBusiDate = true;
                    break;
                case "fdcx"://上平安［福鼎财产保险有限公司］
                    this.ShowBaoDanNo = true;
                    this.ShowBusiDate = true;
                    break;
                case "db":
                    this.ShowBaoDanNo = true;
                    break;
                case "ta"://人工干预??，但是急性
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "xta":
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    this.HasGongBaoSubmit = true;
                    break;
                case "zc"://国寿财险一直提示投保单老旧，后面是进入的新技能，有有效期的，超时了，投保单号就没了。而且有有效期的，超时后，就无法查看保单号等信息了，而且投保单号还无法利用。
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "xzc":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "dh"://人工审核 合作平台 
                    this.ShowBaoDanNo = true;
                    this.NoNavigateAboutBlank = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "gt":
                    this.ShowBaoDanNo = true;
                    break;
                case "gy":
                    this.ShowBaoDanNo = true;
                    this.ShowTouBaoDanNo = true;
                    // gy shows both number fields and puts its own label on the application-number
                    // field.
                    this.TouBaoDanName = "试算单号";
                    break;
                case "zm":
                    this.ShowBaoDanNo = true;
                    break;
                case "ac":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "ab":
                    this.ShowBaoDanNo = true;
                    break;
                case "zlcx":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "cj":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "zf":
                    //广州市有投保单号，投保信息提交时投保单号会返回并保存到浏览器sessionStorage，则可以自动查投保单号；
                    this.ShowBaoDanNo = true;
                    this.ShowTouBaoDanNo = true;//投保单自动匹配共用盘
                    break;
                case "hncx":
                    this.ShowBaoDanNo = true;
                    break;
                case "zscx":
                    this.ShowBaoDanNo = true;
                    break;
                case "hxbx"://保存标识，然后通过标识查出投保单号，华信保险进入业务工作流就会出现一个投保单号
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    break;
                case "xhncx":
                    this.ShowBaoDanNo = true;
                    this.HasGongBaoSubmit = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "bbw":
                    this.ShowBaoDanNo = true;
                    this.ShowTouBaoDanNo = true;//平安跨境通
                    break;
                case "xbbw"://平安跨境，需改
                    this.ShowBaoDanNo = true;
                    break;
                case "fb":
                    this.ShowBaoDanNo = true;//现在投报保成功后，保单号显示在界面上，没有返回报价单号
                    break;
                case "xfb":
                    this.ShowBaoDanNo = true;//需查看核保日志，并由客户录入；
                    break;
                case "sxbx":
                    this.ShowBaoDanNo = true;
                    break;
                // xbh changes only the engine, so both number fields stay hidden.
                case "xbh":
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "hb":
                    this.ShowBaoDanNo = true;
                    break;
                case "xhb":
                    this.ShowBaoDanNo = true;
                    break;
                case "axcx":
                    this.ShowBaoDanNo = true;
                    this.ShowTouBaoDanNo = true;
                    break;
                case "xzm":
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "xah":
                    this.ShowBaoDanNo = true;
                    this.ShowBusiDate = true;
                    break;
                case "hab2b":
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    this.ShowBusiDate = true;
                    break;
                case "xhh":
                    this.ShowTouBaoDanNo = true;
                    // Here the label replaces the default before ShowBaoDanNo and Chrome are set.
                    // Order within a case does not matter, because each line writes a different
                    // property.
                    this.TouBaoDanName = "车牌/客户名";
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "bhwy":
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                // zbtfsf and zbtfyx end in identical settings: the application-number field on the
                // Chrome engine.
                case "zbtfsf":
                    this.ShowTouBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "zbtfyx":
                    this.ShowTouBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                // ygqnb changes only the engine, like xbh.
                case "ygqnb":
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "xzl"://众安新站
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "qhbx":
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    // Only the exact value 1 shows the business-date field. 0, 2 or any other
                    // value leaves it false from the reset.
                    if (compInfo.isEditBusidate == 1)
                    { 
                        this.ShowBusiDate = true;
                    }
                    break;
                case "xzy":
                    this.ShowTouBaoDanNo = true;
                    // xzy shows only the application-number field and stays on the Default engine.
                    break;///太优的，只显示投保单号，就不需要种车型 
                case "newdd":
                    this.ShowTouBaoDanNo = true;
                    this.ShowBaoDanNo = true;
                    break;///东莞的中车型和新车型不一样，只显示投保单号，就不需要种车型 
                case "xyd":
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                case "xzj":
                    this.ShowBaoDanNo = true;
                    this.OpenWebType = OpenType.Chrome;
                    break;
                // Unlisted codes keep the baseline described at the switch.
                default:
                    break;
            }
            #endregion
        }
    }
}
