/*
 * Invoice row: order number, invoice number and series, key, XML, link, date as yyyy-MM-dd text
 * and order status as a number.
 */
namespace AlneVio.Application.Models
{
    public class NotaFiscal
    {
        public long Pedido { get; set; }
        public string Numero { get; set; }
        public int Serie { get; set; }
        public string Chave { get; set; }
        public string NfeXml { get; set; }
        public string Link { get; set; }
        public string Data { get; set; }
        public int StatusPedido { get; set; }
    }
}
