/*
 * One position report from a UWB tag: device number and tag, state and battery codes, an X/Y
 * location, and three timestamps for the device reading, platform receipt and server translation.
 * It links the report by id to a client, a node and optionally an employee. As a plain Entity
 * rather than an audited one, it has no creation, modification or soft-delete fields, so these
 * three timestamps are its only times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Uwb.Records
{
    /// <summary>
    /// 定位器记录
    /// </summary>
    public class UwbRecord : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// UWB设备号
        /// </summary>
        [MaxLength(64)]
        public string DeviceNo { get; set; }

        /// <summary>
        /// UWB唯一编号
        /// </summary>
        [MaxLength(64)]
        public string Tag { get; set; }

        /// <summary>
        /// 设备状态：0=正常工作;1=正在充电;2=静止;3=使用底签;4=低电量报警;5=主动报警;6=基站基质数量；96=系统主机；97=基站；98=电子签；99=解读器；
        /// </summary>
        public byte State { get; set; }

        /// <summary>
        /// 电池电量：0到100，建议小于等于30%要报警，充电时取〈0到100
        /// </summary>
        public byte Power { get; set; }

        /// <summary>
        /// 地点X
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// 地点Y
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// 设备时间
        /// </summary>
        public DateTime RecordTime { get; set; }

        /// <summary>
        /// 平台接收时间
        /// </summary>
        public DateTime ServerTime { get; set; }

        /// <summary>
        /// 服务器进程转译时间
        /// </summary>
        public DateTime TripTime { get; set; }

        /// <summary>
        /// 定位器监测的区域ID (与TUWB_CLIENT关联,建立区域与设备关联关系)
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// 定位器节点ID (与TUWB_NODE关联,建立设备与节点关系)
        /// </summary>
        public Guid NodeId { get; set; }

        /// <summary>
        /// 定位器绑定的员工ID(与员工关联)
        /// </summary>
        public Guid? EmployeeId { get; set; }

        protected UwbRecord()
        {

        }

        /// <summary>
        /// Stores each value as given. Power can be any byte from 0 to 255 and State any byte, so
        /// the documented ranges are not checked here. Each of the three times keeps whatever
        /// DateTime kind the caller passes.
        /// </summary>
        public UwbRecord(Guid id, Guid? tenantId, string deviceNo, string tag, byte state, byte power, int x, int y, DateTime recordTime, DateTime serverTime, DateTime tripTime, Guid clientId, Guid nodeId, Guid? employeeId)
            : base(id)
        {
            TenantId = tenantId;
            DeviceNo = deviceNo;
            Tag = tag;
            State = state;
            Power = power;
            X = x;
            Y = y;
            RecordTime = recordTime;
            ServerTime = serverTime;
            TripTime = tripTime;
            ClientId = clientId;
            NodeId = nodeId;
            EmployeeId = employeeId;
        }
    }
}
