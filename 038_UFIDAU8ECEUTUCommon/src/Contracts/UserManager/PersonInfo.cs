using System;
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 人员的信息
    /// </summary>
    public class PersonInfo : ContractBase
    {
        /// <summary>
        /// 获取或设置人员的ID
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 获取或设置人员的编码
        /// </summary>
        public string UserCode { get; set; }

        /// <summary>
        /// 获取或设置人员的名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 获取或设置人员所在部门名称
        /// </summary>
        public string Dept { get; set; }

        /// <summary>
        /// 获取或设置人员所在部门的编码
        /// </summary>
        public string DeptCode { get; set; }

        /// <summary>
        /// 获取或设置人员的email
        /// </summary>
        public string UserEmail { get; set; }

        /// <summary>
        /// 获取或设置人员的电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 获取或设置人员联系时间
        /// </summary>
        public DateTime ContactTime { get; set; }

        /// <summary>
        /// 获取或设置系统编码，通过该编码关联各系统来区分
        /// </summary>
        public string SystemCode { get; set; }

        /// <summary>
        /// 获取或设置人员额展拍信息
        /// </summary>
        public string Additional { get; set; }

        /// <summary>
        /// 获取或设置人员后端数据 头像类别，个性签名等
        /// </summary>
        public PersonCustomInfo CustomInfo { get; set; }

        /// <summary>
        /// 获取或设置修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 获取或设置业务职位（如：首席执行官） 
        /// </summary>
        public string JobRank { get; set; }

        /// <summary>
        /// 获取或设置排序编码 
        /// </summary>
        public int Order { get; set; }


        /// <summary>
        /// 获取或设置人员类别
        /// </summary>
        public UserTypeEnum UserType { get; set; }

        /// <summary>
        /// Filled once by GetValues from AdditionalInfos. Later changes to AdditionalInfos are not
        /// reflected.
        /// </summary>
        private Dictionary<string, AdditionalInfo> keyValues;
        /// <summary>
        /// 获取或设置人员的额外信息
        /// </summary>
        public List<AdditionalInfo> AdditionalInfos { get; set; }

        /// <summary>
        /// 获取额外信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, AdditionalInfo> GetValues()
        {
            // Built only on the first call, and the same dictionary is returned every time. It is
            // empty when AdditionalInfos is null.
            if (keyValues == null)
            {
                keyValues = new Dictionary<string, AdditionalInfo>();
                if (this.AdditionalInfos != null)
                {
                    foreach (var info in this.AdditionalInfos)
                    {
                        // With duplicate keys the last entry wins. For example, two entries with
                        // Key "a" leave the second one. A null Key makes ContainsKey throw
                        // ArgumentNullException.
                        if (!keyValues.ContainsKey(info.Key))
                        {
                            keyValues.Add(info.Key, info);
                        }
                        else
                        {
                            keyValues[info.Key] = info;
                        }

                    }
                }
            }
            return keyValues;
        }
    }

    /// <summary>
    /// A keyed extra value for a person. PersonInfo.GetValues looks these up by Key.
    /// </summary>
    public class AdditionalInfo : ContractBase
    {
        /// <summary>
        /// 获取或设置额外信息的Key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 获取或设置额外信息的值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 获取或设置额外信息的描述文字
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 获取或设置额外信息类型
        /// </summary>
        public AdditionalInfoTypeEnum Type { get; set; }

    }
}
