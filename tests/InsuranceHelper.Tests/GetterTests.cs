using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using InsuranceHelper.Database;
using Xunit;

namespace InsuranceHelper.Tests
{
    /// <summary>
    /// 查询 through BaoDanSelector against the portal stand-in, serving replies in each insurer's
    /// format.
    /// </summary>
    public class GetterTests : IDisposable
    {
        readonly TempPortal portal = new TempPortal();

        public void Dispose()
        {
            portal.Dispose();
        }

        void Reply(string path, string body)
        {
            portal.Reply(path, body);
        }

        List<SelectData> Query(string code, string man, string car, string policyNo, DateTime? date)
        {
            MyApplication.CurInsCompInfo = new InsCompInfo { ClientCode = code, Proxy = "" };
            return BaoDanSelector.BaoDanSelect(portal.Host, man, car, policyNo, "", date);
        }

        static void Row(SelectData row, string policyNo, string carNo, string time, string type)
        {
            Assert.Equal(new[] { policyNo, carNo, time, type }, new[] { row.PolicyNo, row.CarNo, row.OperationTime, row.InsuranceType });
        }

        [Fact]
        public void GY_DwrReplyGivesACommercialAndACompulsoryRow()
        {
            Reply("carQuoteSystem/dwr/exec/SsproposalSearchTool.query.dwr",
                "var s0={};s0.ssproposalNo=s1;s0.busPolicyNo=s2;s0.bzPolicyNo=s3;s0.licenseNo=s4;s0.ssproposalTime=s5;s0.payDate=s6;s0.bzpayDate=s7;" +
                "var s1=\"T2026001\";var s2=\"PS2026001\";var s3=\"PJ2026001\";var s4=\"\\u7ca4A12345\";var s5=\"2026-12-01\";var s6=\"2026-12-01\";var s7=\"2026-12-02\";" +
                // an unpaid proposal: no policy numbers, no pay dates
                "var s8={};s8.ssproposalNo=s9;s8.busPolicyNo=null;s8.bzPolicyNo=null;s8.licenseNo=s4;s8.ssproposalTime=s5;s8.payDate=null;s8.bzpayDate=null;var s9=\"T2026002\";");
            var rows = Query("gy", "王小明", "", "", null);
            Assert.Equal(2, rows.Count);
            Row(rows[0], "PS2026001", "粤A12345", "2026-12-01", "0");
            Row(rows[1], "PJ2026001", "粤A12345", "2026-12-01", "1");
            Assert.Equal("T2026001", rows[1].AppPolicyNo);
            Assert.Contains(portal.Server.Log, l => l.StartsWith("POST /carQuoteSystem/dwr/exec/SsproposalSearchTool.query.dwr") && l.Contains("c0-e8=string:王小明"));
        }

        [Fact]
        public void DH_SearchReplyTypesByTheNumber()
        {
            Reply("prpcar/prpc/search", "{\"data\":[{\"policyNo\":\"PDDH2026DH012001\",\"licenseNo\":\"沪B66666\",\"underwriteEndDate\":\"2026-12-03\"}," +
                "{\"policyNo\":\"PDDH2026DH011002\",\"licenseNo\":\"沪B66666\",\"underwriteEndDate\":\"2026-12-04\"}]}");
            var rows = Query("dh", "", "沪B66666", "", null);
            Row(rows[0], "PDDH2026DH012001", "沪B66666", "2026-12-03", "0");
            Row(rows[1], "PDDH2026DH011002", "沪B66666", "2026-12-04", "1");
        }

        [Fact]
        public void ZBTF_ProposalReplyTypesByThePrefix()
        {
            Reply("prpall/business/selectProposal.do", "{\"totalRecords\":\"2\",\"data\":[" +
                "{\"proposalNo\":\"TDAA2026001\",\"policyNo\":\"PDAA2026001\",\"licenseNo\":\"川A88888\",\"operateDate\":{\"time\":1764547200000}}," +
                "{\"proposalNo\":\"TDZA2026002\",\"policyNo\":\"PDZA2026002\",\"licenseNo\":\"川A88888\",\"operateDate\":{\"time\":1764547200000}}]}");
            var rows = Query("zbtf", "", "川A88888", "", new DateTime(2026, 12, 1));
            Assert.Equal(new[] { "0", "1" }, rows.Select(r => r.InsuranceType));
            Assert.Equal(new[] { "PDAA2026001", "PDZA2026002" }, rows.Select(r => r.PolicyNo));
            Assert.Equal("川A88888", rows[0].CarNo);
            Assert.Equal("TDAA2026001", rows[0].AppPolicyNo);
        }

        [Fact]
        public void YA_ProposalReplyGivesNumbersAndApplicant()
        {
            Reply("prpall/business/${ctx}/business/selectProposal.do", "{\"totalRecords\":\"1\",\"data\":[{\"policyNo\":\"PDAA2020306001\",\"proposalNo\":\"TDAA2020306001\"," +
                "\"licenseNo\":\"粤A12345\",\"apliName\":\"王小明\",\"operateDate1\":\"2026-12-05\"}]}");
            var rows = Query("ya", "", "粤A12345", "", null);
            Row(rows.Single(), "PDAA2020306001", "粤A12345", "2026-12-05", "0");
            Assert.Equal("王小明", rows[0].Customer);
        }

        [Fact]
        public void AC_QueriesByDateWithTheAuditedQueryPageInTheBrowser()
        {
            MyApplication.Pin_Getted = null;
            Assert.Empty(Query("ac", "", "", "", new DateTime(2026, 12, 6)));
            Reply("pcis/policyQueryBizAction_qryUnderwirttenList/actionservice.ai", "{\"DATA\":[\"<data><dataObjs pageCount=\\\"1\\\" pageNo=\\\"1\\\"><dataObj>" +
                "<attribute name=\\\"CAppNo\\\">T0001</attribute><attribute name=\\\"CPlyNo\\\">P0001</attribute><attribute name=\\\"CPlateNo\\\">沪A00001</attribute>" +
                "<attribute name=\\\"CProdNo\\\">0360</attribute><attribute name=\\\"TAppTm\\\">2026-12-06</attribute></dataObj></dataObjs></data>\"]}");
            using (var win = new MainWin())
            {
                PageTests.Load(win, "ac", "ac/index.html");
                var rows = Query("ac", "", "", "", new DateTime(2026, 12, 6));
                Row(rows.Single(), "P0001", "沪A00001", "2026-12-06", "1");
                Assert.Contains(portal.Server.Log, l => l.StartsWith("POST /pcis/") && l.Contains("3101") && l.Contains("2026-12-06"));
            }
        }

        [Fact]
        public void ZJ_PolicyListPage()
        {
            Reply("prpall/UICentralControl", "<html><body><input name='PageCount' value='2'>" +
                "<input name='WherePart' value=\"prpcmain.PolicyNo = 'P0501ZJ002' AND prpcmain.ComCode = '32' prpcmain.OperatorCode = 'A1' prpcmain.Handler1Code = 'H1'\"><table>" +
                "<tr><td>保单号</td></tr>" +
                "<tr><td>P0590ZJ001</td><td>x</td><td>苏A12345</td><td></td><td></td><td></td><td></td><td>2026-12-07</td></tr>" +
                "<tr><td>P0501ZJ002</td><td>x</td><td>苏A12345</td><td></td><td></td><td></td><td></td><td>2026-12-07</td></tr>" +
                "<tr><td>共2条</td></tr></table></body></html>");
            Reply("prpall/0501/cb/UIPolicy0501QueryList.jsp", "<html><body><table><tr><td>保单号</td></tr>" +
                "<tr><td>P0501ZJ003</td><td>x</td><td>苏A12345</td><td></td><td></td><td></td><td></td><td>2026-12-06</td></tr>" +
                "<tr><td>共3条</td></tr></table></body></html>");
            var rows = Query("zj", "", "", "P0501ZJ002", null);
            Row(rows[0], "P0590ZJ001", "苏A12345", "2026-12-07", "1");
            Row(rows[1], "P0501ZJ002", "苏A12345", "2026-12-07", "0");
            Row(rows[2], "P0501ZJ003", "苏A12345", "2026-12-06", "0");
            // the second page comes from the same portal; by number it keeps the first page's filter
            Assert.Contains(portal.Server.Log, l => l.StartsWith("POST /prpall/0501/cb/UIPolicy0501QueryList.jsp") &&
                l.Contains("PageNum=2") && l.Contains("prpcmain.PolicyNo = 'P0501ZJ002'") && !l.Contains("InputDate BETWEEN"));
            // by date it asks for that day, with the first page's operator and handler
            Query("zj", "", "", "", new DateTime(2026, 12, 7));
            Assert.Contains(portal.Server.Log, l => l.StartsWith("POST /prpall/0501/cb/UIPolicy0501QueryList.jsp") &&
                l.Contains("DATE'2026-12-07' AND DATE'2026-12-07'") && l.Contains("OperatorCode = 'A1')") && l.Contains("Handler1Code = 'H1')"));
        }

        [Fact]
        public void BH_ZJ_OnlyAnApplicationNumberAsksThePortalForNothing()
        {
            MyApplication.CurInsCompInfo = new InsCompInfo { ClientCode = "bh", Proxy = "" };
            Assert.Equal("", BaoDanGetterBH.getBaoDanHtml4BH(portal.Host, "T2026001", "", ""));
            Assert.Equal("", BaoDanGetterZJ.getDetailInfo(portal.Host, "T2026001", "", ""));
            Assert.Equal("", BaoDanGetterZJ.getDateInfo(portal.Host, "T2026001", "", ""));
            Assert.Empty(portal.Server.Log);
        }
    }
}
