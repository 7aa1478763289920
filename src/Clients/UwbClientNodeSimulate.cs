/*
 * Fully audited settings for a simulated UWB node: a device number and node index, a heartbeat
 * interval with a random spread, a start point X/Y with an optional reversed X axis, base and
 * current pile numbers, and an enabled flag. Unlike the client and node entities, it does not
 * implement IMultiTenant, so it carries no tenant id. Instances come from the full constructor or
 * from an empty GetDefault.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.Uwb.Clients
{
    public class UwbClientNodeSimulate : FullAuditedEntity<Guid>
    {
        /// <summary>
        /// 名称
        /// </summary>
        [MaxLength(128)]
        public string Name { get; set; }

        /// <summary>
        /// UWB设备号
        /// </summary>
        [MaxLength(64)]
        public string DeviceNo { get; set; }

        /// <summary>
        /// 节点序号
        /// </summary>
        public byte Node { get; set; }

        /// <summary>
        /// 心跳时间（秒）
        /// </summary>
        public byte BeatTime { get; set; }

        /// <summary>
        /// 心跳随机数
        /// </summary>
        public byte BeatTimeRandom { get; set; }

        /// <summary>
        /// 地点X
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// 地点Y
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// X轴是否反向
        /// </summary>
        public bool IsReverse { get; set; }

        /// <summary>
        /// 基站桩号
        /// </summary>
        public int BasePile { get; set; }

        /// <summary>
        /// 当前桩号
        /// </summary>
        public int CurrentPile { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [MaxLength(1024)]
        public string Remark { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnabled { get; set; }

        protected UwbClientNodeSimulate()
        {

        }

        /// <summary>
        /// Copies each argument without checks. The byte parameters limit Node, BeatTime and
        /// BeatTimeRandom to 0 through 255, so a heartbeat longer than 255 seconds cannot be
        /// stored.
        /// </summary>
        public UwbClientNodeSimulate(Guid id, string name, string deviceNo, byte node, byte beatTime, byte beatTimeRandom, int x, int y, bool isReverse, int basePile, int currentPile, string remark, bool isEnabled)
         : base(id)
        {
            Name = name;
            DeviceNo = deviceNo;
            Node = node;
            BeatTime = beatTime;
            BeatTimeRandom = beatTimeRandom;
            X = x;
            Y = y;
            IsReverse = isReverse;
            BasePile = basePile;
            CurrentPile = currentPile;
            Remark = remark;
            IsEnabled = isEnabled;
        }

        /// <summary>
        /// Returns an instance with every property at its default, including IsEnabled false and a
        /// null name and device number.
        /// </summary>
        public static UwbClientNodeSimulate GetDefault()
        {
            return new UwbClientNodeSimulate();
        }
    }
}
