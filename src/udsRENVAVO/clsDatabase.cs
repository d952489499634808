/*
 * Builds DataTables for the ECU list and for the variant lookup, and looks up control-unit names
 * and fault-code texts in tab-separated text files. fill_variantTable must run before
 * filter_variantTable, which otherwise searches the empty table the field starts with.
 * filter_errCodeTable reads its file again on every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace renvavoMERCEDES
{
    public class clsDatabase
    {
        private DataTable variantTable = new DataTable();

        // "3D,BS" kayitlarindan ECU tablosu: sira, ecuAdres, ecuName
        public DataTable fill_ecuTable(List<string> cgwList)
        {
            DataTable ecuTable = new DataTable();
            ecuTable.Columns.Add("siraNo", typeof(int));
            ecuTable.Columns.Add("ecuAdres");
            ecuTable.Columns.Add("ecuName");
            for (int i = 0; i < cgwList.Count; i++)
            {
                // An entry without a comma makes ecu[1] throw IndexOutOfRangeException, and any
                // fields after the second are ignored.
                string[] ecu = cgwList[i].Split(',');
                // siraNo counts from 1, so the first entry "3D,BS" becomes the row 1, 3D, BS.
                ecuTable.Rows.Add(i + 1, ecu[0], ecu[1]);
            }
            return ecuTable;
        }

        // variantTable.txt (variant<TAB>controlUnit) program klasorunden bir kez okunur.
        public void fill_variantTable()
        {
            // A new table replaces the old one, so a second call reads the file again instead of
            // adding duplicate rows.
            variantTable = new DataTable();
            variantTable.Columns.Add("variant");
            variantTable.Columns.Add("controlUnit");
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "variantTable.txt")))
            {
                string[] row = line.Split('\t');
                // Lines with no tab are skipped, and columns after the second are dropped.
                if (row.Length > 1)
                {
                    variantTable.Rows.Add(row[0].Trim(), row[1].Trim());
                }
            }
        }

        // Varyanti tutan ve adi ecuName ile baslayan ilk kontrol unitesi; yoksa "".
        public string filter_variantTable(string ecuName, string variant)
        {
            foreach (DataRow row in variantTable.Rows)
            {
                string controlUnit = row["controlUnit"].ToString();
                // The variant must match exactly, including case, but ecuName only has to be a
                // prefix, so "CPC" also matches "CPC4". When several rows match, the first in file
                // order wins.
                if (row["variant"].ToString() == variant && controlUnit.StartsWith(ecuName))
                {
                    return controlUnit;
                }
            }
            return "";
        }

        // ErrorCode dosyasindan (DTC<TAB>aciklama) hata kodunun aciklamasi.
        public string filter_errCodeTable(string dtc, string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                string[] row = line.Split('\t');
                // Only the file's column is trimmed before the case-insensitive comparison, so
                // spaces around the dtc argument prevent a match.
                if (row.Length > 1 && row[0].Trim().Equals(dtc, StringComparison.OrdinalIgnoreCase))
                {
                    return row[1].Trim();
                }
            }
            return "hata kodu tanımı bulunamadı...";
        }
    }
}
