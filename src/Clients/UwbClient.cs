/*
 * A tenant-scoped, fully audited client record with a code, a name, an optional face client link
 * and a remark. Instances come either from the public constructor or as an empty placeholder from
 * GetDefault.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Uwb.Clients
{
    public class UwbClient : FullAuditedEntity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [MaxLength(64)]
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [MaxLength(128)]
        public string Name { get; set; }

        /// <summary>
        /// 人脸识别区域ID
        /// </summary>
        public Guid? FaceClientId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [MaxLength(1024)]
        public string Remark { get; set; }

        /// <summary>
        /// Protected, so code outside the type hierarchy can only get an instance through the
        /// public constructor or GetDefault.
        /// </summary>
        protected UwbClient()
        {

        }

        /// <summary>
        /// Assigns every argument exactly as given with no checks, so the MaxLength limits are not
        /// enforced here.
        /// </summary>
        public UwbClient(Guid id, Guid? tenantId, string code, string name, Guid? faceClientId, string remark)
            : base(id)
        {
            TenantId = tenantId;
            Code = code;
            Name = name;
            FaceClientId = faceClientId;
            Remark = remark;
        }

        /// <summary>
        /// Returns an instance with Id at its default and every string and link null, because the
        /// protected constructor does not call base(id).
        /// </summary>
        public static UwbClient GetDefault()
        {
            return new UwbClient();
        }
    }
}
