/*
 * Reads invoices not yet sent, then marks an invoice sent or its order delivered, each reporting
 * success as a bool.
 */
using AlneVio.Application.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlneVio.Application.Contracts
{
    public interface INotaFiscalRepository
    {
        Task<List<NotaFiscal>> GetNFs();

        bool SaveNFStatus(long id);

        bool SaveOrderStatus(long orderId);
    }
}
