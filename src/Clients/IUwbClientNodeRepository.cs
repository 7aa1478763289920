using System;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Uwb.Clients
{
    /// <summary>
    /// Node repository with lookups by business key as well as by Guid.
    /// </summary>
    public interface IUwbClientNodeRepository : IRepository<UwbClientNode, Guid>
    {
        /// <summary>
        /// 新增修改方法
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="code"></param>
        /// <param name="employeeId"></param>
        /// <param name="autoSave"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<UwbClientNode> InsertOrUpdateAsync(Guid clientId, string code, Guid? employeeId, bool autoSave = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// 用过定位器设备号和节点编号
        /// </summary>
        /// <param name="deviceNo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        Task<UwbClientNode> GetAsync(string deviceNo, string code);
    }
}
