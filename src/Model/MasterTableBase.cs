using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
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
            List<string[]> rows = Parse(Resources.Load<TextAsset>(filePath).text);
            var properties = rows[0].Select(name => typeof(T).GetProperty(name.Trim())).ToArray();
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
            if (type == typeof(bool))
            {
                return cell == "1" || cell.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            return System.Convert.ChangeType(cell.Length == 0 ? "0" : cell, type, CultureInfo.InvariantCulture);
        }

        //ダブルクォートで囲まれたセル（カンマ、改行、""を含む）にも対応する
        private static List<string[]> Parse(string text)
        {
            var rows = new List<string[]>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        cell.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        cell.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                }
                else if (c == '\n')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                    if (row.Any(s => s.Length > 0))
                    {
                        rows.Add(row.ToArray());
                    }
                    row = new List<string>();
                }
                else if (c != '\r')
                {
                    cell.Append(c);
                }
            }
            row.Add(cell.ToString());
            if (row.Any(s => s.Length > 0))
            {
                rows.Add(row.ToArray());
            }
            return rows;
        }
    }
}
