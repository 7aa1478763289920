/*
 * A tenant-scoped, fully audited node that belongs to a client through ClientId, may be bound to
 * an employee, and carries a NodeType and a BindId. ModelType is not a mapped column. It lives as
 * a byte under the key "ModelType" in the ExtraProperties dictionary, and both of its accessors
 * create that dictionary when it is null. For this reason the full constructor must set
 * ExtraProperties before ModelType. GetDefault returns an empty instance.
 */
using Zalvotia.Ics.Uwb.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Uwb.Clients
{
    public class UwbClientNode : FullAuditedEntity<Guid>, IMultiTenant, IHasExtraProperties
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
        /// 类型
        /// </summary>
        [MaxLength(128)]
        public string Type { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [MaxLength(1024)]
        public string Remark { get; set; }

        /// <summary>
        /// 区域ID
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// 状绑定的员工ID
        /// </summary>
        public Guid? EmployeeId { get; set; }

        /// <summary>
        /// 节点实体类型
        /// </summary>
        public UwbClientNodeType NodeType { get; set; }

        /// <summary>
        /// 绑定ID
        /// </summary>
        public Guid BindId { get; set; }

        /// <summary>
        /// 节点实体型号类型
        /// </summary>
        [NotMapped]
        public UwbClientNodeModelType ModelType
        {
            get
            {
                // Reading ModelType on a node whose dictionary is null assigns a new empty
                // dictionary as a side effect.
                ExtraProperties ??= new ExtraPropertyDictionary();

                // A missing key reads as model type 0. A stored value such as 3 is read back as a
                // byte and cast to the enum, which gives the member whose value is 3.
                return (UwbClientNodeModelType)(this.HasProperty("ModelType") ? this.GetProperty<byte>("ModelType", 0) : 0);
            }
            set
            {
                ExtraProperties ??= new ExtraPropertyDictionary();

                // The value is narrowed to a byte before it is stored, so the dictionary holds a
                // number rather than the enum itself.
                this.SetProperty("ModelType", (byte)value);
            }
        }

        /// <summary>
        /// 扩展属性
        /// </summary>
        public ExtraPropertyDictionary ExtraProperties { get; set; }

        protected UwbClientNode()
        {

        }

        /// <summary>
        /// This order matters. ExtraProperties is assigned before ModelType is set, so the
        /// modelType passed in is written into the dictionary passed in.
        /// </summary>
        public UwbClientNode(Guid id, Guid? tenantId, string code, string name, string type, string remark, Guid clientId, Guid? employeeId, UwbClientNodeType nodeType, Guid bindId, UwbClientNodeModelType modelType, ExtraPropertyDictionary extraProperties)
         : base(id)
        {
            TenantId = tenantId;
            Code = code;
            Name = name;
            Type = type;
            Remark = remark;
            ClientId = clientId;
            NodeType = nodeType;
            EmployeeId = employeeId;
            BindId = bindId;
            // The caller's dictionary object itself is kept, so the ModelType write on the next
            // line also lands in that dictionary.
            ExtraProperties = extraProperties ?? new ExtraPropertyDictionary();
            ModelType = modelType;
        }

        /// <summary>
        /// Returns an empty instance with a default Id and a null ExtraProperties that stays null
        /// until ModelType is first read or written.
        /// </summary>
        public static UwbClientNode GetDefault()
        {
            return new UwbClientNode();
        }
    }
}
