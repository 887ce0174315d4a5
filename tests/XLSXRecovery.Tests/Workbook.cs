using System.IO;
using System.IO.Compression;
using System.Text;

namespace XLSXRecovery.Tests
{
    /// <summary>
    /// Writes .xlsx parts as zip local file entries with deflated data, so a test can lay out
    /// damaged files byte by byte.
    /// </summary>
    static class Workbook
    {
        /// <summary>
        /// Workbook part XML listing two sheets, Budget with id 1 and Notes with id 2.
        /// </summary>
        public const string SheetNames = "<workbook><sheets><sheet name=\"Budget\" sheetId=\"1\"/><sheet name=\"Notes\" sheetId=\"2\"/></sheets></workbook>";

        /// <summary>
        /// Returns one local file header followed by raw deflate data of the UTF-8 text, with no
        /// central directory record.
        /// </summary>
        public static byte[] Entry(string p_strName, string p_strText)
        {
            byte[] data = Encoding.UTF8.GetBytes(p_strText);
            MemoryStream packed = new MemoryStream();
            // Leaving the stream open keeps packed readable after disposal, and disposal flushes
            // the last deflate block before packed.Length is read.
            using (DeflateStream deflate = new DeflateStream(packed, CompressionMode.Compress, true))
                deflate.Write(data, 0, data.Length);
            byte[] name = Encoding.UTF8.GetBytes(p_strName);
            MemoryStream entry = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(entry);
            writer.Write(0x04034b50);
            writer.Write((short)20);          // version
            writer.Write((short)0);           // flags
            writer.Write((short)8);           // deflated
            writer.Write(0);                  // time and date
            writer.Write(0);                  // crc, which the reader does not check
            // Compressed size comes before the uncompressed size, which counts UTF-8 bytes rather
            // than characters.
            writer.Write((int)packed.Length);
            writer.Write(data.Length);
            writer.Write((short)name.Length);
            // A zero extra-field length puts the compressed data right after the name.
            writer.Write((short)0);
            writer.Write(name);
            writer.Write(packed.ToArray());
            return entry.ToArray();
        }

        /// <summary>
        /// Row XML is inserted as given, without escaping.
        /// </summary>
        public static string Sheet(string p_strRows)
        {
            return "<worksheet><sheetData>" + p_strRows + "</sheetData></worksheet>";
        }

        /// <summary>
        /// Writes the parts in argument order into Book.xlsx, replacing any existing file, and
        /// returns its path.
        /// </summary>
        public static string Save(string p_strFolder, params byte[][] p_arrParts)
        {
            string strPath = Path.Combine(p_strFolder, "Book.xlsx");
            using (FileStream file = File.Create(strPath))
                foreach (byte[] part in p_arrParts)
                    file.Write(part, 0, part.Length);
            return strPath;
        }
    }
}
