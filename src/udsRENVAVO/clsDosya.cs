/*
 * Writes the fault log HataKayitlari.txt in the program folder. A block of vehicle and ECU details
 * and the column titles go in only when print_header is false. Because writeLog always returns
 * true, a caller that passes the result back in as print_header gets the header once and only
 * record lines after that.
 */
using System;
using System.IO;

namespace udsRENVAVO
{
    public class clsDosya
    {
        public static string logfilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HataKayitlari.txt");

        // Baslik yazilmamissa (print_header false) once basligi, sonra kayit satirini yazar; true doner (baslik yazildi).
        public static bool writeLog(bool append, string log, bool print_header, string ecuName, string orginalVIN, string currentVIN, string hwNumber, string swNumber, string variant, string serialNumber)
        {
            // When append is false the file is truncated, so a call with append and print_header
            // both false starts a new log with a fresh header. Each call opens and closes the
            // file.
            using (StreamWriter sw = new StreamWriter(logfilePath, append))
            {
                if (!print_header)
                {
                    sw.WriteLine("Tarih         : " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                    sw.WriteLine("ECU           : " + ecuName);
                    sw.WriteLine("Orijinal VIN  : " + orginalVIN);
                    sw.WriteLine("Güncel VIN    : " + currentVIN);
                    sw.WriteLine("HW Numarası   : " + hwNumber);
                    sw.WriteLine("SW Numarası   : " + swNumber);
                    sw.WriteLine("Varyant       : " + variant);
                    sw.WriteLine("Seri Numarası : " + serialNumber);
                    sw.WriteLine("Sıra\t\tECU\t\tDurum\t\tHata Kodu\t\tAçıklama");
                }
                sw.WriteLine(log);
            }
            return true;
        }
    }
}
