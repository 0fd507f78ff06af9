/*
 * Appends text, prefixed with date and time, to LogDesempenho.txt in the program folder.
 */
using AlneVio.Application.Core;

namespace AlneVio.Application.Services
{
    public class LogDesempenho
    {
        public void LogAnyString(string texto)
        {
            Log.Acrescentar("LogDesempenho.txt", texto);
        }
    }
}
