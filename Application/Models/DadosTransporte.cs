/*
 * Shipping choice of one order: modality, tracking code, cost, delivery time and carrier code,
 * with posting and delivery dates as text.
 */
namespace AlneVio.Application.Models
{
    public class DadosTransporte
    {
        public string Modalidade { get; set; }
        public string CodigoRastreio { get; set; }
        public decimal ValorTransporte { get; set; }
        public int PrazoEntrega { get; set; }
        public int CodigoTransportadora { get; set; }
        public string Tipo { get; set; }
        public string DataPostagem { get; set; }
        public string DataEntrega { get; set; }
        public int CodigoPedido { get; set; }
    }
}
