/*
 * Pairs a file path with its creation time read through FileInfo, falling back to
 * DateTime.MinValue when reading the file information throws.
 */
using System;
using System.IO;

namespace JalmeLin
{
    public class FileData
    {
        public string FileName;
        public DateTime CreationTime;
        public FileData(string s)
        {
            FileName = s;
            try
            {
                FileInfo info=new FileInfo(s);
                CreationTime = info.CreationTime;
            }
            catch (Exception)
            {
                CreationTime = DateTime.MinValue;
            }
        }
    }
}
