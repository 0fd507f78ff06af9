/*
 * One product row of ADD_EC_PRODUTOS: grade and color, descriptions, three category levels, five
 * named characteristics with values, color, size, weight, measures, display flags, inclusion date,
 * status, EAN, meta data, NCM and up to five image names.
 */
using System;

namespace AlneVio.Application.Models
{
    public class Produto
    {
        /// <summary>
        /// Text id; the tests pair id "2001" with GradeProduto 2001 held as a long.
        /// </summary>
        public string Id { get; set; }
        public long GradeProduto { get; set; }
        public string GradeCor { get; set; }
        /// <summary>
        /// Int flag, like AtualizaImagem further down.
        /// </summary>
        public int Atualiza { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// The tests expect an empty string, not null, when the column holds no value.
        /// </summary>
        public string Detalhamento { get; set; }
        public string InformacoesAdicionais { get; set; }
        public int CategoriaCodigo { get; set; }
        public string CategoriaDescricao { get; set; }
        public int SubCategoriaCodigo { get; set; }
        public string SubCategoriaDescricao { get; set; }
        public int SubsubCategoriaCodigo { get; set; }
        public string SubsubCategoriaDescricao { get; set; }
        public int NomeCaracteristicaACodigo { get; set; }
        public string NomeCaracteristicaADescricao { get; set; }
        public int NomeCaracteristicaBCodigo { get; set; }
        public string NomeCaracteristicaBDescricao { get; set; }
        public int NomeCaracteristicaCCodigo { get; set; }
        public string NomeCaracteristicaCDescricao { get; set; }
        public int NomeCaracteristicaDCodigo { get; set; }
        public string NomeCaracteristicaDDescricao { get; set; }
        public int NomeCaracteristicaECodigo { get; set; }
        public string NomeCaracteristicaEDescricao { get; set; }
        /// <summary>
        /// CaracteristicaA to E pair a code with a description, the same way the NomeCaracteristica
        /// fields above do.
        /// </summary>
        public int CaracteristicaACodigo { get; set; }
        public string CaracteristicaADescricao { get; set; }
        public int CaracteristicaBCodigo { get; set; }
        public string CaracteristicaBDescricao { get; set; }
        public int CaracteristicaCCodigo { get; set; }
        public string CaracteristicaCDescricao { get; set; }
        public int CaracteristicaDCodigo { get; set; }
        public string CaracteristicaDDescricao { get; set; }
        public int CaracteristicaECodigo { get; set; }
        public string CaracteristicaEDescricao { get; set; }
        public string Cor { get; set; }
        public string Tamanho { get; set; }
        public string Variacao { get; set; }
        public string Referencia { get; set; }
        public string Marca { get; set; }
        /// <summary>
        /// Decimal weight; a stored 0.35 comes back exactly.
        /// </summary>
        public decimal Peso { get; set; }
        /// <summary>
        /// Lowercased on read: the tests store 30X40CM and expect 30x40cm.
        /// </summary>
        public string Medidas { get; set; }
        public int Lancamento { get; set; }
        public int Vitrine { get; set; }
        public int Genero { get; set; }
        /// <summary>
        /// Not nullable; the tests expect the stored value back with its time of day.
        /// </summary>
        public DateTime DataInclusao { get; set; }
        public int Status { get; set; }
        public string EanGtin { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string Ncm { get; set; }
        public string NcmOrigem { get; set; }
        public int AtualizaImagem { get; set; }
        /// <summary>
        /// ImagemA to ImagemE hold image names such as e.jpg, and may be empty.
        /// </summary>
        public string ImagemA { get; set; }
        public string ImagemB { get; set; }
        public string ImagemC { get; set; }
        public string ImagemD { get; set; }
        public string ImagemE { get; set; }
    }
}
