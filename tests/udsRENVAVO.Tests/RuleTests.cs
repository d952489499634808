/*
 * Checks the helpers the jobs rely on directly, with no form: hex conversion in clsConvert,
 * variant and error-code lookups in clsDatabase, and the log writing in clsDosya. The database and
 * error-code file come from the test output folder.
 */
using System;
using System.IO;
using System.Linq;
using renvavoMERCEDES;
using Xunit;

namespace udsRENVAVO.Tests
{
    // The rules that the jobs rest on.
    public class RuleTests
    {
        /// <summary>
        /// BS41 is the variant the BS lookup returns, so its code file holds the described codes.
        /// </summary>
        private static readonly string errorCodeFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorCode", "BS41.txt");

        [Fact]
        public void ClsConvert_ReadsAndWritesHex()
        {
            Assert.Equal(new byte[] { 0x22, 0xF1, 0x90 }, clsConvert.StringToByteArray("22 F1 90"));
            Assert.Equal(new byte[] { 0x19, 0x02, 0x09 }, clsConvert.StringToByteArray("190209"));
            Assert.Equal(new byte[] { 0x3E }, clsConvert.hexStringToByte("3E"));
            Assert.Equal("3D 0A ", clsConvert.byteToHexString(new byte[] { 0x3D, 0x0A }));
            // Bits run least significant first within each byte, bytes in order: 0x02 sets bit 1
            // and 0x80 sets bit 7 of the second byte, index 8 + 7 = 15.
            int[] bits = clsConvert.hexStringToBit("02 80 ");
            Assert.Equal(16, bits.Length);
            Assert.Equal(new[] { 1, 15 }, Enumerable.Range(0, 16).Where(i => bits[i] == 1));
        }

        [Fact]
        public void FilterVariantTable_FindsTheFirstUnitOfTheVariantThatBeginsWithTheEcuName()
        {
            clsDatabase db = new clsDatabase();
            db.fill_variantTable();

            // The match is by prefix, so "BS4" finds BS41 too; a name or variant with no match
            // gives an empty string.
            Assert.Equal("BS41", db.filter_variantTable("BS", "0A12"));
            Assert.Equal("BS41", db.filter_variantTable("BS4", "0A12"));
            Assert.Equal("", db.filter_variantTable("CPC", "0A12"));
            Assert.Equal("", db.filter_variantTable("BS", "0B99"));
        }

        [Fact]
        public void FilterErrCodeTable_DescribesTheCodeInAnyCaseOrSaysItIsMissing()
        {
            clsDatabase db = new clsDatabase();

            // The lowercase code still finds its description, so the lookup ignores case.
            Assert.Equal("Sol ön tekerlek devir sensörü: kısa devre", db.filter_errCodeTable("5e1a00", errorCodeFile));
            Assert.Equal("hata kodu tanımı bulunamadı...", db.filter_errCodeTable("5E1A01", errorCodeFile));
        }

        [Fact]
        public void WriteLog_WritesTheHeaderOnlyUntilItIsPrinted()
        {
            File.Delete(clsDosya.logfilePath);

            // writeLog returns whether the header has been printed; passing that back keeps the
            // second call from writing it again.
            bool printed = clsDosya.writeLog(true, "1\t\tBS", false, "BS", "VIN1", "VIN2", "HW", "SW", "0A12", "SN");
            clsDosya.writeLog(true, "2\t\tBS", printed, "BS", "VIN1", "VIN2", "HW", "SW", "0A12", "SN");

            string[] log = File.ReadAllLines(clsDosya.logfilePath);
            Assert.True(printed);
            Assert.Single(log, l => l.StartsWith("Sıra\t\tECU\t\tDurum\t\tHata Kodu\t\tAçıklama"));
            Assert.Contains(log, l => l.Contains("VIN1"));
            // The two entries are the log's last lines, in the order written.
            Assert.Equal(new[] { "1\t\tBS", "2\t\tBS" }, log.Skip(log.Length - 2));
        }
    }
}
