/*
 * Repository for client entities keyed by Guid, adding a lookup of one client by its code.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Uwb.Clients
{
    public interface IUwbClientRepository : IRepository<UwbClient, Guid>
    {
        /// <summary>
        /// 获取区域
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        Task<UwbClient> GetAsync(string code);
    }
}
