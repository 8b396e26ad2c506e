using System;
using System.Collections.Generic;
using System.Reflection;
using tsf4g_tdr_csharp;
using UnityEngine;

namespace GCGame.Table
{
    /// <summary>
    /// One config table read from its binary image under Resources (path without extension, e.g.
    /// "Bin/tank"): an int32 row count in host byte order, then the rows, each read by the row's
    /// own generated load(). Rows are found by the value of the key field named at construction:
    /// Init makes that key unique (a duplicated key leaves the last row reachable), InitList keeps
    /// every row of a key in file order. A missing or unreadable file throws, so the system that
    /// loads the tables stays disabled.
    /// </summary>
    public class RecordTableData<T> where T : class, conf.tsf4g_csharp_interface, new()
    {
        private readonly string _path;
        private readonly string _keyName;
        private T[] _records = new T[0];
        private Dictionary<int, T> _recordMap;
        private Dictionary<int, List<T>> _recordListMap;

        public RecordTableData(string path, string keyName)
        {
            _path = path;
            _keyName = keyName;
        }

        /// <summary>The loaded rows in file order.</summary>
        public T[] Records
        {
            get { return _records; }
        }

        /// <summary>Loads the table with one row per key.</summary>
        public void Init()
        {
            Load();
            _recordMap = new Dictionary<int, T>();
            FieldInfo key = KeyField();
            for (int i = 0; i < _records.Length; i++)
            {
                _recordMap[KeyOf(key, _records[i])] = _records[i];
            }
        }

        /// <summary>Loads the table with the rows of each key kept together.</summary>
        public void InitList()
        {
            Load();
            _recordListMap = new Dictionary<int, List<T>>();
            FieldInfo key = KeyField();
            for (int i = 0; i < _records.Length; i++)
            {
                int id = KeyOf(key, _records[i]);
                List<T> list;
                if (!_recordListMap.TryGetValue(id, out list))
                {
                    list = new List<T>();
                    _recordListMap.Add(id, list);
                }
                list.Add(_records[i]);
            }
        }

        /// <summary>The row with this key, or null when there is none (or the table was loaded with InitList).</summary>
        public T GetRecord(int key)
        {
            T record;
            if (_recordMap != null && _recordMap.TryGetValue(key, out record))
            {
                return record;
            }
            return null;
        }

        /// <summary>The rows with this key, or null when there are none (or the table was loaded with Init).</summary>
        public List<T> GetRecordList(int key)
        {
            List<T> list;
            if (_recordListMap != null && _recordListMap.TryGetValue(key, out list))
            {
                return list;
            }
            return null;
        }

        /// <summary>The row at this position in file order, or null outside the table.</summary>
        public T GetRecordByIndex(int index)
        {
            if (index < 0 || index >= _records.Length)
            {
                return null;
            }
            return _records[index];
        }

        public int GetCount()
        {
            return _records.Length;
        }

        private void Load()
        {
            TextAsset asset = Resources.Load<TextAsset>(_path);
            if (asset == null || asset.bytes == null)
            {
                throw new InvalidOperationException("Config table not found in Resources: " + _path);
            }

            byte[] bytes = asset.bytes;
            TdrReadBuf buf = new TdrReadBuf(ref bytes, bytes.Length);
            buf.disableEndian();

            int count = 0;
            TdrError.ErrorType ret = buf.readInt32(ref count);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR || count < 0)
            {
                throw new InvalidOperationException(string.Format("Config table {0}: bad row count ({1})", _path, ret));
            }

            T[] records = new T[count];
            for (int i = 0; i < count; i++)
            {
                T record = new T();
                ret = record.load(ref buf, 0);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    throw new InvalidOperationException(string.Format("Config table {0}: row {1} of {2} unreadable ({3})", _path, i, count, ret));
                }
                records[i] = record;
            }
            _records = records;
        }

        private FieldInfo KeyField()
        {
            FieldInfo key = typeof(T).GetField(_keyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (key == null)
            {
                throw new InvalidOperationException(string.Format("Config table {0}: {1} has no key field {2}", _path, typeof(T).Name, _keyName));
            }
            return key;
        }

        private static int KeyOf(FieldInfo key, T record)
        {
            return Convert.ToInt32(key.GetValue(record));
        }
    }
}
