using System;
using System.IO;

namespace AlneVio.Application.Core
{
    public static class Log
    {
        //Acrescenta a mensagem, com data e hora, ao arquivo Log.txt da pasta do programa
        public static void AddLog(string mensagem)
        {
            File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "Log.txt"), $"{DateTime.Now:dd/MM/yyyy HH:mm:ss} {mensagem}{Environment.NewLine}");
        }
    }
}
