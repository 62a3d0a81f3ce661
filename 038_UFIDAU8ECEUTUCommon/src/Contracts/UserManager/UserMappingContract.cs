/*
 * Describes a link between a user in a customer system and a UTU user, an action form of that link
 * that adds a password, and a list of such links. UserMappingListContract starts its list empty.
 */
using System;
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// 用户映射
    /// </summary>
    public class UserMappingContract : ContractBase
    {
        private string userID;
        /// <summary>
        /// 客户系统中的用户ID
        /// </summary>
        public string UserID
        {
            get
            {
                // When the ID ends in "@uu" in any letter case, the getter returns it lowercased
                // with "@uu" replaced by "@utu", so "Ann@UU" reads back as "ann@utu". Replace
                // changes every "@uu" in the string, not only the last one. Other IDs, and null,
                // come back as stored, and the field itself keeps the raw value.
                if (userID != null && userID.ToLower().EndsWith("@uu")) //为了兼容旧的客户端划分用的。
                {
                    return userID.ToLower().Replace("@uu", "@utu");
                }
                return userID;
            }
            set
            {
                userID = value;
            }
        }
        /// <summary>
        /// 对应的UTU系统中的用户ID
        /// </summary>
        public string MappingID { get; set; }
        /// <summary>
        /// 操作标记，=0：解除映射；=1；增加映射
        /// </summary>
        public int Action { get; set; }
    }
    
    /// <summary>
    /// 映射操作
    /// </summary>
    public class UserMappingActionContract : UserMappingContract
    {
        /// <summary>
        /// 需要解除映射的映射ID的密码
        /// </summary>
        public string Password { get; set; }
    }

    /// <summary>
    /// 映射列表
    /// </summary>
    public class UserMappingListContract : ContractBase
    {
        public UserMappingListContract()
        {
            this.UserMappingContracts = new List<UserMappingContract>();
        }
        /// <summary>
        /// 用户映射列表
        /// </summary>
        public List<UserMappingContract> UserMappingContracts { get; set; }
    }
}
