/*
 * Saves and loads the ledger file by binary-serializing a two-element array: the ClassRecord, then
 * a jagged array that lists each category node's children by position. Save writes through a
 * FileStream that the caller keeps in a ref parameter, so the file stays open and locked between
 * saves. Load reads from that stream when it is given, and otherwise opens the path. It then
 * rebuilds every node's child list from the saved positions. A nested SerializationBinder refuses
 * every type outside a fixed set. Neither method throws: Save reports failure as false and Load as
 * null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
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
                // Comparing full paths lets a relative and an absolute spelling of the same file
                // reuse the open stream, since the stream is always created from fullPath.
                string fullPath = Path.GetFullPath(path);
                if (fileLock == null || fileLock.Name != fullPath)
                {
                    if (fileLock != null)
                    {
                        fileLock.Close();
                    }
                    // FileShare.Read lets others read the file but not write it while this stream
                    // is held, and OpenOrCreate makes the file if it is absent. The new stream
                    // goes back through the ref parameter so the lock outlives this call.
                    fileLock = new FileStream(fullPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                // Truncating first keeps a shorter save from leaving tail bytes of the previous
                // content behind.
                fileLock.SetLength(0);
                // Element 0 is the record and element 1 is the child indexes; Load casts by these
                // exact positions.
                new BinaryFormatter().Serialize(fileLock, new object[] { record, ChildIndexes(record) });
                // Flush pushes the buffered bytes out while the stream stays open as the lock.
                fileLock.Flush();
                return true;
            }
            catch
            {
                // Any failure, whether opening, truncating or serializing, ends here as false with
                // no detail.
                return false;
            }
        }

        // 分類の木の形（MonoのTreeNodeは直列化で子を失うので、子の番号を別に保存する）
        static int[][] ChildIndexes(ClassRecord record)
        {
            // children[i][j] is the position in CategoryNode of node i's j-th child. For example,
            // a node at position 0 whose children sit at positions 2 and 5 gives children[0] = {2,
            // 5}.
            int[][] children = new int[record.CategoryNode.Count][];
            for (int i = 0; i < children.Length; i++)
            {
                children[i] = new int[record.CategoryNode[i].Nodes.Count];
                for (int j = 0; j < children[i].Length; j++)
                {
                    children[i][j] = record.CategoryNode.IndexOf(record.CategoryNode[i].Nodes[j]);
                }
            }
            return children;
        }

        // 読込み
        public static ClassRecord Load(string path, FileStream fileLock)
        {
            try
            {
                object[] data;
                if (fileLock != null)
                {
                    // After a save the locked stream is positioned at its end, so it must be
                    // rewound before reading.
                    fileLock.Position = 0;
                    data = (object[])new BinaryFormatter { Binder = new LedgerBinder() }.Deserialize(fileLock);
                }
                else
                {
                    // FileShare.ReadWrite lets this open succeed even while another stream holds
                    // the file open for writing.
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        data = (object[])new BinaryFormatter { Binder = new LedgerBinder() }.Deserialize(stream);
                    }
                }
                // These casts depend on the layout written by Save: record first, then the index
                // arrays.
                ClassRecord record = (ClassRecord)data[0];
                int[][] children = (int[][])data[1];
                for (int i = 0; i < record.CategoryNode.Count; i++)
                {
                    // Each node's children are cleared and then re-added from the saved positions.
                    // This relies on children having an entry for every node in CategoryNode.
                    record.CategoryNode[i].Nodes.Clear();
                    foreach (int child in children[i])
                    {
                        record.CategoryNode[i].Nodes.Add(record.CategoryNode[child]);
                    }
                }
                return record;
            }
            catch
            {
                // A binder rejection, a bad cast, an index out of range or an I/O error all yield
                // null.
                return null;
            }
        }

        // 家計簿ファイルに保存される型だけを読む（ほかの型を含むファイルは読めないファイルとする）
        class LedgerBinder : SerializationBinder
        {
            /// <summary>
            /// Types accepted besides primitives, enums, and types from ClassRecord's own assembly.
            /// string is listed because it is not a primitive.
            /// </summary>
            static readonly Type[] LedgerTypes = { typeof(string), typeof(DateTime), typeof(ArrayList), typeof(Color), typeof(Font),
                typeof(Point), typeof(Size), typeof(TreeNode), typeof(OwnerDrawPropertyBag) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // An assembly-qualified name that cannot be resolved gives null and is rejected
                // below.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsLedgerType(type))
                {
                    // Throwing aborts the whole deserialization, and Load's catch turns it into
                    // null.
                    throw new SerializationException(typeName);
                }
                return type;
            }

            static bool IsLedgerType(Type type)
            {
                if (type.IsArray)
                {
                    // Arrays are checked through their element type, recursively. For example,
                    // int[][] leads to int[], then to int, which is primitive and accepted.
                    return IsLedgerType(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    // List<T> is the only generic type accepted, and only when T passes the same
                    // check. Other generics such as Dictionary are refused.
                    return type.GetGenericTypeDefinition() == typeof(List<>) && IsLedgerType(type.GetGenericArguments()[0]);
                }
                return type.IsPrimitive || type.IsEnum || type.Assembly == typeof(ClassRecord).Assembly || Array.IndexOf(LedgerTypes, type) != -1;
            }
        }
    }
}
