using System;
using System.IO;

namespace AlneVio.Application.Services
{
    public class LogDesempenho
    {
        //Acrescenta o texto, com data e hora, ao arquivo LogDesempenho.txt da pasta do programa
        public void LogAnyString(string texto)
        {
            File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "LogDesempenho.txt"), $"{DateTime.Now:dd/MM/yyyy HH:mm:ss} {texto}{Environment.NewLine}");
        }
    }
}
