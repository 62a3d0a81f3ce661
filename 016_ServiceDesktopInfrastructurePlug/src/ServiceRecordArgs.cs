/*
 * Query arguments for service records, made up of a service type, a status filter and nullable
 * start and end dates that remain null until they are assigned.
 */
using System;

namespace ServiceDesktop.Infrastructure.Plugins
{
    public class ServiceRecordArgs
    {
        public enum ServiceType
        {
            Tel400,
            ICC
        }
        public enum ServiceStatus
        {
            All,
            UnHandled,
            Handled
        }

        private ServiceType _type;
        /// <summary>
        /// 服务类型
        /// </summary>
        public ServiceType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private ServiceStatus _status;
        /// <summary>
        /// 服务状态
        /// </summary>
        public ServiceStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private DateTime? _dateFrom;
        /// <summary>
        /// 数据过滤起始时间
        /// </summary>
        public DateTime? DateFrom
        {
            get { return _dateFrom; }
            set { _dateFrom = value; }
        }

        private DateTime? _dateTo;
        /// <summary>
        /// 数据过滤截止时间
        /// </summary>
        public DateTime? DateTo
        {
            get { return _dateTo; }
            set { _dateTo = value; }
        }

        /// <summary>
        /// Sets both filters; the dates stay null until assigned.
        /// </summary>
        public ServiceRecordArgs(ServiceType type, ServiceStatus status)
        {
            Type = type;
            Status = status;
        }
        /// <summary>
        /// Chains to the two-argument constructor with ServiceStatus.All as the default status.
        /// </summary>
        public ServiceRecordArgs(ServiceType type)
            : this(type, ServiceStatus.All)
        {
        }
        /// <summary>
        /// Leaves every field at its default: Type is Tel400 and Status is All, the first members
        /// of each enum, and both dates are null.
        /// </summary>
        public ServiceRecordArgs()
        {
        }
    }
}
