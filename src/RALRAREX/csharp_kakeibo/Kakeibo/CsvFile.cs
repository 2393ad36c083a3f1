using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Kakeibo;

namespace Calculator
{
    // 家計簿ファイル（*.khb）の読み書き
    public class CsvFile
    {
        // 保存（開いているファイルはそのロックを通して書く）
        public static bool Save(ClassRecord record, string path, ref FileStream fileLock)
        {
            try
            {
                string fullPath = Path.GetFullPath(path);
                if (fileLock == null || fileLock.Name != fullPath)
                {
                    if (fileLock != null)
                    {
                        fileLock.Close();
                    }
                    fileLock = new FileStream(fullPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                fileLock.SetLength(0);
                new BinaryFormatter().Serialize(fileLock, record);
                fileLock.Flush();
                return true;
            }
            catch
            {
                return false;
            }
        }

        // 読込み
        public static ClassRecord Load(string path, FileStream fileLock)
        {
            try
            {
                if (fileLock != null)
                {
                    fileLock.Position = 0;
                    return (ClassRecord)new BinaryFormatter().Deserialize(fileLock);
                }
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return (ClassRecord)new BinaryFormatter().Deserialize(stream);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
