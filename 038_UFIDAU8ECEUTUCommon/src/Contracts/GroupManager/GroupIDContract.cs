/*
 * Holds one user group's identifier, data source, name, display name and group type, but treats
 * two groups as equal by identifier alone. Equals, GetHashCode and the == and != operators all
 * rest on that identifier, compared through Utlis.CompareStringIgnoreCase and hashed from its
 * upper-invariant form.
 */
using System;
using UFIDA.U8.ECE.UTU.Common.Serializer;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    /// <summary>
    /// 用于标识一个用户组，用UID区分.
    /// </summary>
    [Serializable]
    public class GroupIDContract:ContractBase
    {
        /// <summary>
        /// 用户组唯一标识.
        /// </summary>
        public string UID{get;set;}
        /// <summary>
        /// 用户所属的数据源
        /// </summary>
        public string DataSource {
            get;
            set;
        }
        /// <summary>
        /// 用户组名称.
        /// </summary>
        public string Name{get;set;}
        /// <summary>
        /// 用户组显示名，请使用此属性对用户组进行展示.
        /// </summary>
        [UTUSkipSerializer]
        public string DisplayName {
            get;
            set;
        }
        /// <summary>
        /// 群组类型
        /// </summary>
        public GroupTypeEnum GroupType {
            get;
            set;
        }
       
        public override bool Equals(object obj)
        {
            if (!(obj is GroupIDContract)){
                return false;
            }
            var id = obj as GroupIDContract;
            if (id == null)
            {
                return false;
            }
            // Only UID decides equality, so two contracts with the same UID but different Name or
            // GroupType are equal.
            return Utlis.CompareStringIgnoreCase(this.UID,id.UID)==0;
        }

        public override int GetHashCode()
        {
            // Null and empty UIDs both hash to 0.
            if (string.IsNullOrEmpty(UID))
            {
                return 0;
            }
            return UID.ToUpperInvariant().GetHashCode();
        }

        public static  bool operator ==(GroupIDContract a, GroupIDContract b)
        {
    
            // The casts to object make this a reference null check rather than a recursive call to
            // this operator.
            if ((object)a == (object)null)
            {
                if ((object)b == (object)null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // When b is null, Equals returns false through its type check.
                return a.Equals(b);
            }
        }
        public static bool operator !=(GroupIDContract a, GroupIDContract b)
        {
            return !(a == b);
        }
    }
}
