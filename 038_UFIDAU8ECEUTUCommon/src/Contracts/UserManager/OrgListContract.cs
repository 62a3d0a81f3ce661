/*
 * Carries a list of organizations, which the constructor starts empty, not null.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    public class OrgListContract : ContractBase
    {
        public OrgListContract()
        {
            this.OrgList = new List<OrganizationInfo>();
        }

        public List<OrganizationInfo> OrgList { get; set; }
    }
}
