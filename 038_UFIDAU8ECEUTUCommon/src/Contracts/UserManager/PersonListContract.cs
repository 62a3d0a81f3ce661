/*
 * Carries one page of people with the total record count. SearchCondition sends filter key and
 * value pairs with paging numbers.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 用人员列表信息契约
    /// </summary>
    public class PersonListContract : ContractBase
    {
        public PersonListContract()
        {
            // PersonList starts empty. In SearchCondition, Condition has no initializer and starts
            // null.
            this.PersonList = new List<PersonInfo>();
        }

        /// <summary>
        /// 获取或设置分n页面条登录用户的总记录数
        /// </summary>
        public int TotalRecords { get; set; }

        /// <summary>
        /// 获取或设置人员信息
        /// </summary>
        public List<PersonInfo> PersonList { get; set; }
    }

    public class SearchCondition : ContractBase
    {
        public Dictionary<string, string> Condition { get; set; }
        public int PageCount { get; set; }
        public int CurrentPage { get; set; }
    }
}
