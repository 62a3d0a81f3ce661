// Part of the service site stand-in (see ServiceSite.cs): the question service of an enterprise with
// layering on (U8ServiceManageURL Service/SubmitLayeringService.svc/...), as the U8QA plug-in's
// layering pages (026 FormQASubmitLayering, FormQAListLayering, FormQAListToAdmin) and the home tab
// (019 SPQUtils, QA_drasaNix) call it. The data file's Question elements are the questions, kept per
// service code and changed while the stand-in runs. A question goes QS001 待处理 (submitted to the
// enterprise's administrator) -> QS002 处理中 (passed on to the vendor) -> QS003 已答复 (answered,
// waiting for the submitter) -> QS004 已关闭; its flow records each step (OP000 补充, OP001 submitted,
// OP002 passed on, OP003 answered, OP004 returned, OP005 closed).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using static ServiceSite.HomeServices;

namespace ServiceSite
{
    public class QuestionService
    {
        private const string Root = "/U8ServiceManage/Service/SubmitLayeringService.svc/";
        private static readonly XNamespace NS = "http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service";
        private static readonly Dictionary<string, string> States = new Dictionary<string, string> { { "QS001", "待处理" }, { "QS002", "处理中" }, { "QS003", "已答复" }, { "QS004", "已关闭" } };
        private static readonly string[] Fields = { "Contacts", "CustomerName", "DbType", "Description", "Email", "Field", "Module", "ServiceSign", "Source", "SubmitterID", "Telephone", "Title", "Version" };
        private readonly XElement _data;
        private readonly Func<string, string> _nameOf;

        /// <param name="nameOf">The real name of an account, for the questions it submits.</param>
        public QuestionService(XElement data, Func<string, string> nameOf)
        {
            _data = data;
            _nameOf = nameOf;
        }

        public Reply Answer(string path, string body)
        {
            if (!path.StartsWith(Root) && path != "/U8QAMessage/Service.svc/GetQANewNotifyAmount" && path != "/U8QAMessage/Service.svc/SetQANewNotifyState")
                return null;
            XElement request = XElement.Parse(body);
            string operation = path.Substring(path.LastIndexOf('/') + 1);
            XElement question = Questions.FirstOrDefault(q => (string)q.Attribute("QuestionNumber") == Value(request, "QuestionNumber"));
            string user = Value(request, "UserName") ?? Value(request, "ISDUserName");
            switch (operation)
            {
                case "GetSubmitLayingConfig":
                    // True: the enterprise's questions go to the vendor; false: to its administrator first.
                    XElement enterprise = _data.Elements("Enterprise").FirstOrDefault(e => (string)e.Attribute("ServiceSign") == Value(request, "ServiceSign"));
                    return Response(operation, null, new XElement("IsSubmitPeldavik", enterprise == null || (bool)enterprise.Attribute("SubmitToVendor")));
                case "GetQuestionNotifyAmount":
                    // Flag 0: all the user's questions, 1: those answered or closed, 2: those waiting for the enterprise's administrator.
                    string flag = Value(request, "Flag");
                    List<XElement> counted = Enterprise(request).Where(q => flag == "2" ? In(q, "QS001", "QS002")
                        : (string)q.Attribute("SubmitterID") == user && (flag == "0" || In(q, "QS003", "QS004"))).ToList();
                    return Response(operation, null, new XElement("Amount", counted.Count), new XElement("AmountOfNew", counted.Count(q => (bool)q.Attribute("New"))));
                case "GetQANewNotifyAmount":
                    int fresh = Enterprise(request).Count(q => (string)q.Attribute("SubmitterID") == user && (bool)q.Attribute("New") && (Value(request, "Flag") == "0" || In(q, "QS003", "QS004")));
                    return Message("GetQANewNotifyAmountResponseData", new XElement("Amount", fresh));
                case "SetQANewNotifyState":
                    // Seen: the user's answers are not new any more.
                    Enterprise(request).Where(q => (string)q.Attribute("SubmitterID") == user).ToList().ForEach(q => q.SetAttributeValue("New", false));
                    return Message("SetQANewNotifyStateResponseData");
                case "SubmitQuestion":
                    XElement submitted = request.Descendants().First(e => e.Name.LocalName == "Question");
                    int last = Questions.Select(q => int.Parse(((string)q.Attribute("QuestionNumber")).Substring(1))).DefaultIfEmpty().Max();
                    question = new XElement("Question", new XAttribute("QuestionNumber", "Q" + (last + 1).ToString("000000")), Fields.Select(f => new XAttribute(f, Value(submitted, f) ?? string.Empty)),
                        new XAttribute("SubmitterName", _nameOf(Value(submitted, "SubmitterID")) ?? Value(submitted, "Contacts")), new XAttribute("SubmitDate", Now()),
                        new XAttribute("StateId", "QS001"), new XAttribute("New", false), new XAttribute("CloseDate", string.Empty), new XAttribute("FinalAgreement", string.Empty),
                        submitted.Descendants().Where(e => e.Name.LocalName == "Attachment").Select(a => new XElement("Attachment", new XAttribute("FileCode", Value(a, "FileCode")), new XAttribute("FileName", Value(a, "FileName")))));
                    _data.Add(question);
                    Flow(question, "OP001", null);
                    return Response(operation, null, new XElement("QuestionNumber", (string)question.Attribute("QuestionNumber")));
                case "SubmitPeldavik":
                    question = Questions.FirstOrDefault(q => (string)q.Attribute("QuestionNumber") == Value(request, "QNumber"));
                    if (question == null)
                        return Response(operation, "问题不存在");
                    question.SetAttributeValue("YSQID", Value(request, "YSQID"));
                    return Change(operation, question, "QS002", "OP002", null, "QS001", "QS002");
                case "GetRelateQuestion":
                    question = Questions.FirstOrDefault(q => (string)q.Attribute("YSQID") == Value(request, "YSQuestionNumber"));
                    return Response(operation, null, new XElement("QuestionNumber", question == null ? string.Empty : (string)question.Attribute("QuestionNumber")));
                case "GetQuestionList":
                    return List(operation, request, Filter(request, true));
                case "GetAdminQuestionList":
                    // The pages read it under the user list's root.
                    return List("GetQuestionList", request, Filter(request, false));
                case "GetQuestionPrior":
                case "GetQuestionNext":
                case "GetQuestionPriorAdmin":
                case "GetQuestionNextAdmin":
                    // The one before or after the current one in its list; none at the ends.
                    List<XElement> list = Filter(request, !operation.EndsWith("Admin")).ToList();
                    int current = list.FindIndex(q => (string)q.Attribute("QuestionNumber") == Value(request, "CurrentQuestionNumber"));
                    int index = current < 0 ? -1 : current + (operation.Contains("Prior") ? -1 : 1);
                    return Response(operation, null, new XElement("QuestionNumber", index >= 0 && index < list.Count ? (string)list[index].Attribute("QuestionNumber") : string.Empty));
            }
            if (question == null)
                return Response(operation, "问题不存在");
            switch (operation)
            {
                case "GetQuestionDetail":
                    return Response(operation, null, new XElement("Question",
                        new XElement("Attachments", question.Elements("Attachment").Select(a => new XElement("Attachment", new XElement("FileCode", (string)a.Attribute("FileCode")), new XElement("FileInfo"), new XElement("FileName", (string)a.Attribute("FileName"))))),
                        question.Attributes().Where(a => a.Name != "New" && a.Name != "YSQID").Select(a => new XElement(a.Name.LocalName, a.Value)),
                        new XElement("RejectOpration", (string)question.Elements("Flow").LastOrDefault(f => (string)f.Attribute("OperationId") == "OP004")?.Attribute("Memo") ?? string.Empty),
                        new XElement("State", States[(string)question.Attribute("StateId")])));
                case "GetQuestionFlow":
                    return Response(operation, null, new XElement("QuestionFlows", question.Elements("Flow").Select(f =>
                        new XElement("QuestionFlow", new XElement("Memo", (string)f.Attribute("Memo")), new XElement("OperationId", (string)f.Attribute("OperationId")), new XElement("OperationTime", (string)f.Attribute("OperationTime"))))));
                case "ReplenishQuestion":
                    return Change(operation, question, null, "OP000", Value(request, "Content"), "QS001", "QS002");
                case "SolveQuestion":
                    // Changed only where the step is allowed.
                    if (In(question, "QS001", "QS002"))
                    {
                        question.SetAttributeValue("FinalAgreement", Value(request, "Solution"));
                        question.SetAttributeValue("New", true);
                    }
                    return Change(operation, question, "QS003", "OP003", Value(request, "Solution"), "QS001", "QS002");
                case "ReturnQuestion":
                    // Back to the administrator, or to the vendor when it was passed on.
                    return Change(operation, question, question.Attribute("YSQID") == null ? "QS001" : "QS002", "OP004", Value(request, "Reason"), "QS003");
                case "CloseQuestion":
                    if (In(question, "QS003"))
                        question.SetAttributeValue("CloseDate", Now());
                    return Change(operation, question, "QS004", "OP005", null, "QS003");
            }
            return null;
        }

        private IEnumerable<XElement> Questions
        {
            get { return _data.Elements("Question"); }
        }

        private IEnumerable<XElement> Enterprise(XElement request)
        {
            string serviceSign = Value(request, "ServiceSign") ?? Value(request, "ServiceCode");
            return Questions.Where(q => (string)q.Attribute("ServiceSign") == serviceSign);
        }

        /// <summary>
        /// The questions of a list, newest first: the enterprise's, in the asked states, with the
        /// number, title and description holding the texts given and submitted on the dates given
        /// (the last one whole); the user list has the submitter's own, the administrator's list
        /// those whose submitter holds the text given.
        /// </summary>
        private IEnumerable<XElement> Filter(XElement request, bool own)
        {
            string[] states = Regex.Matches(Value(request, "QuestionState") ?? string.Empty, @"QS\d{3}").Cast<Match>().Select(m => m.Value).ToArray();
            string submitter = Value(request, "Submitter") ?? string.Empty;
            DateTime from, to;
            bool hasFrom = DateTime.TryParse(Value(request, "SubmitDate1"), out from);
            bool hasTo = DateTime.TryParse(Value(request, "SubmitDate2"), out to);
            return Enterprise(request).Where(q => states.Length == 0 || In(q, states))
                .Where(q => own ? (string)q.Attribute("SubmitterID") == submitter : ((string)q.Attribute("SubmitterName") + "|" + (string)q.Attribute("SubmitterID")).Contains(submitter))
                .Where(q => new[] { "QuestionNumber", "Title", "Description" }.All(f => ((string)q.Attribute(f)).Contains(Value(request, f) ?? string.Empty)))
                .Where(q => (!hasFrom || (DateTime)q.Attribute("SubmitDate") >= from.Date) && (!hasTo || (DateTime)q.Attribute("SubmitDate") < to.Date.AddDays(1)))
                .OrderByDescending(q => (DateTime)q.Attribute("SubmitDate")).ThenByDescending(q => (string)q.Attribute("QuestionNumber"));
        }

        /// <summary>One page (PageIndex from 1, PageSize) of the list, with the page and record counts.</summary>
        private Reply List(string operation, XElement request, IEnumerable<XElement> questions)
        {
            List<XElement> all = questions.ToList();
            int size = Math.Max(1, int.Parse(Value(request, "PageSize")));
            int page = int.Parse(Value(request, "PageIndex"));
            return Response(operation, null, new XElement("AllRecordCount", all.Count), new XElement("PageCount", (all.Count + size - 1) / size),
                new XElement("Questions", all.Skip(Math.Max(0, page - 1) * size).Take(page < 1 ? 0 : size).Select(q => new XElement("QuestionSimple",
                    new[] { "CloseDate", "QuestionNumber", "StateId", "SubmitDate", "SubmitterName", "Title" }.Select(f => new XElement(f, (string)q.Attribute(f))),
                    new XElement("State", States[(string)q.Attribute("StateId")])))));
        }

        /// <summary>A step of a question allowed in the given states: the new state (null: unchanged) and its flow entry.</summary>
        private static Reply Change(string operation, XElement question, string state, string step, string memo, params string[] allowed)
        {
            if (!In(question, allowed))
                return Response(operation, "问题当前状态为" + States[(string)question.Attribute("StateId")] + "，不能进行此操作");
            if (state != null)
                question.SetAttributeValue("StateId", state);
            Flow(question, step, memo);
            return Response(operation, null);
        }

        private static void Flow(XElement question, string step, string memo)
        {
            question.Add(new XElement("Flow", new XAttribute("OperationId", step), new XAttribute("OperationTime", Now()), new XAttribute("Memo", memo ?? string.Empty)));
        }

        private static bool In(XElement question, params string[] states)
        {
            return states.Contains((string)question.Attribute("StateId"));
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        /// <summary>The operation's answer: Head (Message, Success: false when there is a message) and Body.</summary>
        private static Reply Response(string operation, string message, params XElement[] body)
        {
            return Reply.Xml(new XElement(operation + "ResponseData", new XElement("Head", new XElement("Message", message ?? string.Empty), new XElement("Success", message == null)), new XElement("Body", body)), NS);
        }
    }
}
