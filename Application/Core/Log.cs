using System;
using System.IO;

namespace AlneVio.Application.Core
{
    public static class Log
    {
        public static void AddLog(string mensagem)
        {
            Acrescentar("Log.txt", mensagem);
        }

        //Acrescenta o texto, com data e hora, como uma linha do arquivo na pasta do programa
        internal static void Acrescentar(string arquivo, string texto)
        {
            File.AppendAllText(Path.Combine(AppContext.BaseDirectory, arquivo), $"{DateTime.Now:dd/MM/yyyy HH:mm:ss} {texto}{Environment.NewLine}");
        }
    }
}
