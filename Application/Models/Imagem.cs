/*
 * One image of a product variation and size; Url holds a link or, for option 2, Base64 file
 * contents.
 */
namespace AlneVio.Application.Models
{
    public class Imagem
    {
        public string Codigo { get; set; }
        public string Variacao { get; set; }
        public string CodigoTamanho { get; set; }
        public int Posicao { get; set; }
        public int Opcao { get; set; }
        public string Url { get; set; }
    }
}
