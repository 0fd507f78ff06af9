/*
 * Gives product images as one list per source row, and turns a file path into Base64 text.
 */
using AlneVio.Application.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlneVio.Application.Contracts
{
    public interface IImagemRepository
    {
        Task<List<List<Imagem>>> GetImagens();

        string PathToBase64(string path);
    }
}
