/*
 * Payment transaction of one order: method, instalments, total, gateway and authorization data,
 * with dates such as Data, VencimentoBoleto and DataPagamento kept as text.
 */
namespace AlneVio.Application.Models
{
    public class DadosTransacao
    {
        public string Data { get; set; }
        public int CodFormaPagamento { get; set; }
        public string FormaPagamento { get; set; }
        public int Parcelas { get; set; }
        public string Gateway { get; set; }
        /// <summary>
        /// Decimal; the tests save 259.80 and read it back from the table as 259.8.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public string VencimentoBoleto { get; set; }
        public string MensagemRetorno { get; set; }
        public string CodigoRetorno { get; set; }
        public string NumAutorizacao { get; set; }
        public string NumTransacao { get; set; }
        public string Ident { get; set; }
        public string Adquirente { get; set; }
        public string NumCompVenda { get; set; }
        public string DataPagamento { get; set; }
        public string DataAprovacao { get; set; }
        public string IdentificadorConta { get; set; }
        public string NomeConta { get; set; }
        public int CodigoPedido { get; set; }
    }
}
