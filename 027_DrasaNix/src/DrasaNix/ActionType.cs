namespace DrasaNix
{
    /// <summary>
    /// Request types of Utility.SendRequest by name (the numbers GenerateRequest switches on).
    /// </summary>
    public static class ActionType
    {
        /// <summary>查询换修换件工单 (SearchCaseAndWorkorder)</summary>
        public const int QueryWorkOrders = 10;

        /// <summary>服务合同有效期 (GetServiceContractValidityPeriod)</summary>
        public const int GetServiceContractValidityPeriod = 13;
    }
}
