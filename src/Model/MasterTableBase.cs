using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Model
{
    /// <summary>
    /// CSVのマスターテーブルを読む。1行目のプロパティ名で各行をTに詰める
    /// </summary>
    public class MasterTableBase<T> where T : MasterBase, new()
    {
        private List<T> all = new List<T>();

        public List<T> All
        {
            get
            {
                return all;
            }
        }

        public void Load(string filePath)
        {
            List<string[]> rows = Resources.Load<TextAsset>(filePath).text.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(line => line.Split(',')).ToList();
            var properties = rows[0].Select(name => typeof(T).GetProperty(name)).ToArray();
            all = new List<T>();
            foreach (string[] row in rows.Skip(1))
            {
                T item = new T();
                for (int i = 0; i < properties.Length && i < row.Length; i++)
                {
                    if (properties[i] != null)
                    {
                        properties[i].SetValue(item, Convert(row[i], properties[i].PropertyType));
                    }
                }
                all.Add(item);
            }
        }

        //セルの文字列をプロパティの型に変換する（空のセルは空文字か0）
        private static object Convert(string cell, Type type)
        {
            if (type == typeof(string))
            {
                return cell;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, cell);
            }
            return System.Convert.ChangeType(cell.Length == 0 ? "0" : cell, type, CultureInfo.InvariantCulture);
        }
    }
}
