/*
 * Extension methods that convert values between common forms: XML and JSON text, DataTable rows
 * and typed lists, loose objects and primitive values, and numbers and Chinese numeral or money
 * text. The primitive converters ToInt32, ToInt64, ToDecimal and ToBoolean return zero or false on
 * null or bad input instead of throwing. The reflection-based SetValue overloads build on them, so
 * ToList, Update<T> and the DataRow setter share one set of conversion rules. The PropertyInfo
 * overload only converts Int32, Int64, Boolean, String and enum properties and leaves others
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Job.Common
{
    /// <summary>
    /// 对象转换的公共方法
    /// </summary>
    public static class ConvertHelper
    {
        /// <summary>
        /// 对象转换(Xml)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToXml(this object obj)
        {
            // Serializing with an empty prefix and namespace pair suppresses the xmlns:xsi and
            // xmlns:xsd declarations that XmlSerializer would otherwise add to the root element.
            var xmlserializer = new XmlSerializer(obj.GetType());
            using (StringWriter sw = new StringWriter())
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                xmlserializer.Serialize(sw, obj, ns);
                return sw.ToString();
            }
        }

        /// <summary>
        /// 将字符串限制
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToLenSubString(this object obj, int len)
        {
            // Keeps the first len characters and appends three dots, so "abcdef" with len 3 gives
            // "abc..."; strings of length len or less come back unchanged.
            if (obj.ToString().Length > len)
                return obj.ToString().Substring(0, len) + "...";
            else
                return obj.ToString();
        }

        /// <summary>
        /// 还原对象(Xml)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static T XmlToObject<T>(this StringReader reader)
        {
            var xmlserializer = new XmlSerializer(typeof(T));
            try
            {
                // Any deserialization failure is swallowed and default(T) is returned: null for
                // reference types and a zero-like value for value types. A caller therefore sees
                // bad XML the same way as XML that describes a default value.
                return (T)xmlserializer.Deserialize(reader);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// 还原对象(Xml)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static T XmlToObject<T>(this string xml)
        {
            // Wraps the text so that the StringReader overload above does the work and its error
            // handling applies.
            StringReader reader = new StringReader(xml);
            return XmlToObject<T>(reader);
        }

        /// <summary>
        /// 对象转换(Json)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToJson(this object obj)
        {
            // Uses Json.NET's default settings, with no converters applied.
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 对象转换(JsonConverter)
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="converter"></param>
        /// <returns></returns>
        public static string ToJson(this object obj, JsonConverter converter)
        {
            return JsonConvert.SerializeObject(obj, converter);
        }

        /// <summary>
        /// 还原对象(Json)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T JsonToObject<T>(this string json)
        {
            // Unlike the converter overload below, null tokens are left as JSON nulls here.
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 还原对象(Json,增加转换器)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T JsonToObject<T>(this string json, params JsonConverter[] converts)
        {
            // Every null token outside string values becomes "". For example,
            // {"a":null} is read as {"a":""}.
            json = Regex.Replace(json, "\"(?:[^\"\\\\]|\\\\.)*\"|\\bnull\\b", m => m.Value == "null" ? "\"\"" : m.Value);
            // The regex alternation matches whole quoted strings first and returns them unchanged,
            // so the word null inside a string value such as "x null y" is never rewritten.
            return JsonConvert.DeserializeObject<T>(json, converts);
        }

        /// <summary>
        /// DataTable 转换为List 集合
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="table">DataTable</param>
        /// <returns></returns>
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            // Maps each row to a T by property name. A property is filled only when the table has
            // a column of exactly that name. The value goes through SetValue(PropertyInfo,
            // object), so a DBNull cell becomes 0, false or an empty string for those property
            // types, and other property types keep their constructor value.
            List<T> lists = new List<T>();
            Type type = typeof(T);
            var propertyInfos = type.GetProperties();
            T item;


            foreach (DataRow dr in table.Rows)
            {
                // For reference types default(T) is null, so a new T is constructed for every row
                // and each list entry is a distinct object.
                item = default(T) == null ? new T() : default(T);
                foreach (var pinfo in propertyInfos)
                {
                    if (table.Columns.Contains(pinfo.Name))
                    {
                        item.SetValue(pinfo, dr[pinfo.Name]);
                    }
                }
                lists.Add(item);
            }

            return lists;
        }

        /// <summary>
        /// 分组选择某字段组成字符串(slipChar为分割符)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="fieldName"></param>
        /// <param name="splitChar"></param>
        /// <returns></returns>
        public static string ToFieldString<T>(this List<T> list, string fieldName, string splitChar)
        {
            // Builds a delimited list of the distinct values of one property, deduplicated by
            // their ToString text and kept in first-seen order. A separator follows every value,
            // so values 1, 2, 1 with "," give "1,2,". An empty list gives an empty string.
            StringBuilder builder = new StringBuilder();
            List<string> checkList = new List<string>();
            PropertyInfo fieldInfo = typeof(T).GetProperty(fieldName);
            foreach (var obj in list)
            {
                var value = fieldInfo.GetValue(obj, null).ToString();
                if (checkList.Where(p => p.Equals(value)).Count() == 0)
                {
                    checkList.Add(value);
                    builder.Append(fieldInfo.GetValue(obj, null));
                    builder.Append(splitChar);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 选择某(List或Dictionary)字段组成字符串(slipChar为分割符)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="splitChar"></param>
        /// <returns></returns>
        public static string ToFieldString<T>(this List<T> list, string splitChar)
        {
            // Joins every element's ToString with the separator appended after each one,
            // duplicates included: [a, b] with ";" gives "a;b;".
            StringBuilder builder = new StringBuilder();
            foreach (var obj in list)
            {
                builder.Append(obj.ToString());
                builder.Append(splitChar);
            }
            return builder.ToString();
        }

        /// <summary>
        /// String to IntList
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static List<int> ToIntList(this string obj, char separator)
        {
            // Each piece goes through ToInt32, so unparseable parts become 0: "1,x,3" split on ','
            // gives [1, 0, 3], and an empty string gives the single element [0].
            List<int> list = new List<int>();
            string[] proList = obj.Split(separator);
            foreach (var item in proList)
            {
                list.Add(item.ToInt32());
            }
            return list;
        }

        /// <summary>
        /// 对象转换[ToInt32]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int ToInt32(this object obj)
        {
            // Null or unparseable input yields 0 instead of throwing.
            int result = 0;
            if (obj != null)
            {
                string value = obj.ToString();
                // Only the trimmed text before the first comma is parsed: "12 ,34" gives 12.
                if (value.Contains(',')) value = value.Split(',')[0].Trim();
                int.TryParse(value, out result);
            }
            return result;
        }

        /// <summary>
        /// 对象转换[ToInt64]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static long ToInt64(this object obj)
        {
            // Same rules as ToInt32 (null or bad text gives 0, text after a comma is ignored), but
            // parsed as a 64-bit value.
            long result = 0;
            if (obj != null)
            {
                string value = obj.ToString();
                if (value.Contains(',')) value = value.Split(',')[0].Trim();
                long.TryParse(value, out result);
            }
            return result;
        }

        /// <summary>
        /// 对象值转换[ToDecimal]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal ToDecimal(this object obj)
        {
            // Follows the ToInt32 rules with decimal.TryParse, which reads numbers in the current
            // culture's format.
            decimal result = 0;
            if (obj != null)
            {
                string value = obj.ToString();
                if (value.Contains(',')) value = value.Split(',')[0].Trim();
                decimal.TryParse(value, out result);
            }
            return result;
        }

        /// <summary>
        /// 对象转换[ToBoolean]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool ToBoolean(this object obj)
        {
            bool result = false;
            if (obj != null)
            {
                string value = obj.ToString();
                // bool.TryParse accepts "true" and "false" in any letter case. Anything else
                // counts as true only when it is exactly "1" or "on", so "yes" or "ON" give false.
                if (!bool.TryParse(value, out result))
                {
                    result = value == "1" || value == "on" || value.ToLower() == "true" ? true : false;
                }
            }
            return result;
        }

        /// <summary>
        /// 对象转换[ToDateTime]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(this object obj)
        {
            // Unparseable text returns the current time rather than a marker value, so a bad input
            // looks the same as "now". obj must not be null, because ToString is called on it
            // directly.
            DateTime result = DateTime.Now;
            return DateTime.TryParse(obj.ToString(), out result)
                ? result
                : DateTime.Now;
        }

        /// <summary>
        /// 数字转中文(小写)
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="hasUnit"></param>
        /// <returns></returns>
        public static string ToLowerStringCHN(this object obj, bool hasUnit)
        {
            // Writes a non-negative integer's digits as Chinese numerals. With hasUnit false every
            // digit is mapped directly, so 2024 gives 二〇二四. With hasUnit true, zero digits are
            // dropped and 十, 百 or 千 follows each nonzero digit, so 1205 gives 一千二百五. In both modes
            // 万, 亿 or 兆 is inserted every fourth place from the right.
            string chNumber = "〇一二三四五六七八九十";
            string basicUnit = "十百千";
            string baseUpUnit = "万亿兆";
            StringBuilder builder = new StringBuilder();
            string str = obj.ToString();
            for (int i = 0; i < str.Length; i++)
            {
                // Each char converts through its ToString, so ToInt32 yields the digit itself ('5'
                // gives 5), and that number doubles as the index into chNumber.
                if (!hasUnit || str[i].ToInt32() > 0)
                {
                    builder.Append(chNumber[str[i].ToInt32()]);
                }
                // unitIndex is the place within a four-digit group (0 for ones, 3 for thousands),
                // and loopIndex counts groups from the right. For "12345" the leading 1 has
                // unitIndex 0 and loopIndex 1, so 万 follows it.
                int unitIndex = (str.Length - 1 - i) % 4;
                int loopIndex = (str.Length - 1 - i) / 4;
                if ((hasUnit && str[i].ToInt32() > 0) || (unitIndex == 0))
                {
                    if (unitIndex == 0)
                    {
                        if (loopIndex > 0)
                        {
                            builder.Append(baseUpUnit[loopIndex - 1]);
                        }
                    }
                    else
                    {
                        if (i < str.Length - 1)
                        {
                            builder.Append(basicUnit[unitIndex - 1]);
                        }
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 短日期中文输出
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToShortDateCHN(this DateTime obj)
        {
            StringBuilder builder = new StringBuilder();
            // Months are converted with units, so 12 gives 一十二 and 10 gives 一十. For months 10 to
            // 12 the leading 一 is removed to read 十二 or 十.
            string monthValue = obj.Month.ToLowerStringCHN(true);
            if (obj.Month >= 10)
                monthValue = monthValue.Substring(1, monthValue.Length - 1);
            // The year is written digit by digit and the day keeps its units, so 2024-12-05 gives
            // 二〇二四年十二月五日, while day 15 would read 一十五.
            builder.AppendFormat("{0}年{1}月{2}日",
                obj.Year.ToLowerStringCHN(false),
                monthValue,
                obj.Day.ToLowerStringCHN(true));
            return builder.ToString();
        }

        /// <summary>
        /// 数字转中文(大写)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToMoneyUpperCHN(this object obj)
        {
            // Formats an amount as uppercase Chinese money text. The integer part and exactly two
            // decimal digits (padded or truncated) are joined into one digit string. unitChars is
            // indexed from the right: 0 is 分, 1 is 角, 2 is 元, then 拾, 佰 and 仟 repeat, with 万, 亿
            // and 兆 every four places.
            string numChars = "零壹贰叁肆伍陆柒捌玖";
            string unitChars = "分角元拾佰仟万拾佰仟亿拾佰仟兆拾佰仟";
            string[] dumy = obj.ToString().Split('.');
            string str;
            string dstr = "";
            string sstr = "";
            if (dumy.Length > 1)
            {
                str = dumy[0];
                dstr = dumy[1];
            }
            else
            {
                str = (obj.ToString());
                dstr = "";
            }
            dstr += "00";
            dstr = dstr.Substring(0, 2);
            str += dstr;
            try
            {
                int nAsc, nUnit, intTemp;
                nUnit = str.Length - 1;//for array index
                // Only strings of 2 to 18 characters are formatted, which allows up to 16 integer
                // digits. Anything longer, or a non-digit character whose index falls outside
                // numChars, yields an empty string.
                if (nUnit > 0 && nUnit < 18)
                {
                    for (int i = 0; (i <= nUnit); i++)
                    {
                        nAsc = (str[i] - 48);
                        // intTemp is the next digit; a zero writes a single 零 only when the digit
                        // after it is nonzero. At the last two positions intTemp reads the final
                        // digit.
                        intTemp = (i + 1 >= nUnit ? str[nUnit] - 48 : str[i + 1] - 48);
                        if (nAsc == 0)
                        {
                            // Zeros at the 元, 万, 亿 and 兆 positions still emit their unit so the
                            // group marker survives; for example, 100000 gives 壹拾万元.
                            if ((nUnit - i) == 2 || (nUnit - i) == 6 || (nUnit - i) == 10 || (nUnit - i) == 14)
                            {
                                sstr += unitChars[nUnit - i];
                            }
                            else
                            {
                                if (intTemp != 0)
                                    sstr += numChars[nAsc];
                            }
                        }
                        else
                        {
                            sstr = (sstr + numChars[nAsc] + unitChars[nUnit - i]);
                        }
                    }
                    // A group that is entirely zero still emits its unit through the rule above,
                    // so runs of units are collapsed to the larger one: 100000000 first reads 壹亿万元
                    // and becomes 壹亿元.
                    sstr = sstr.Replace("兆亿万", "兆");
                    sstr = sstr.Replace("兆亿", "兆");
                    sstr = sstr.Replace("亿万", "亿");
                    // Strips a leading 元 or 零 left over when the integer part is 0: 0.50 first
                    // reads 元伍角 and ends as 伍角.
                    sstr = sstr.TrimStart('元');
                    sstr = sstr.TrimStart('零');
                    return sstr;
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 对象转换[ToGuid]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Guid ToGuid(this object obj)
        {
            // Uses the Guid string constructor, so null input, or text not in a recognised GUID
            // format, throws instead of returning Guid.Empty.
            Guid result = new Guid(obj.ToString());
            return result;
        }

        /// <summary>
        /// 更新表中指定的数据行
        /// </summary>
        public static void Update(this DataTable srcTable, DataTable modifiedRows, string keyColumn)
        {
            // For each modified row, the first source row whose key column has the same string
            // form gets every column of srcTable copied from that row. Modified rows with no match
            // are ignored rather than added. modifiedRows must contain every column of srcTable,
            // or the column lookup throws.
            foreach (DataRow row in modifiedRows.Rows)
            {
                var rows = from ddr in srcTable.AsEnumerable()
                           where ddr[keyColumn].ToString().Equals(row[keyColumn].ToString())
                           select ddr;

                if (rows.Count() > 0)
                {
                    foreach (DataColumn column in srcTable.Columns)
                    {
                        rows.First()[column.ColumnName] = row[column.ColumnName];
                    }
                }
            }
        }

        /// <summary>
        /// 更新内存中指定的数据行
        /// </summary>
        public static void Update<T>(this List<T> srcList, List<T> modifiedList, string keyField)
        {
            // List counterpart of the DataTable Update. It matches by the key property's ToString
            // value and copies each writable property onto the first match through
            // SetValue(PropertyInfo, object). As a result only Int32, Int64, Boolean, String and
            // enum properties change, and null values are skipped.
            Type type = typeof(T);
            PropertyInfo keyInfo = type.GetProperty(keyField);
            foreach (var obj in modifiedList)
            {
                var list = from l in srcList
                           where keyInfo.GetValue(l, null).ToString() == keyInfo.GetValue(obj, null).ToString()
                           select l;
                if (list.Count() > 0)
                {
                    foreach (PropertyInfo info in type.GetProperties())
                    {
                        if (info.CanWrite)
                            list.First().SetValue(info, info.GetValue(obj, null));
                    }
                }
            }
        }

        /// <summary>
        /// 源List集合重建
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="srcList"></param>
        /// <param name="newList"></param>
        public static void Rebuild<T>(this List<T> srcList, List<T> newList)
        {
            // Replaces the contents in place instead of assigning a new list, so every holder of
            // the srcList reference sees the new items.
            srcList.Clear();
            foreach (var item in newList)
            {
                srcList.Add(item);
            }
        }

        /// <summary>
        /// 对象间字段属性赋值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetValue(this object obj, object value)
        {
            // Copies every readable and writable property of obj's runtime type by reading the
            // same PropertyInfo from value. value must therefore be of that type or derived from
            // it, otherwise GetValue throws.
            Type type = obj.GetType();
            foreach (var item in type.GetProperties())
            {
                if (item.CanWrite && item.CanRead)
                {
                    item.SetValue(obj, item.GetValue(value, null), null);
                }
            }
        }

        /// <summary>
        /// 对象赋值(指定类型、字段属性)
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="type"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public static void SetValue(this object obj, Type type, string propertyName, object value)
        {
            // Resolves the property on the given type rather than on obj's runtime type, then
            // applies the conversion rules of the PropertyInfo overload.
            obj.SetValue(type.GetProperty(propertyName), value);
        }

        /// <summary>
        /// DataRow赋值
        /// </summary>
        public static void SetValue(this DataRow dr, Type type, string columnName, object value)
        {
            // Dispatches on the CLR type name: Int32, Int64, Boolean and String convert through
            // the lenient helpers. For any other type the cell is written only when its current
            // value is an enum and the input names or numbers a defined member; for example, "2"
            // is accepted only if 2 is defined.
            switch (type.Name)
            {
                case "Int32":
                    dr[columnName] = value.ToInt32();
                    break;
                case "Int64":
                    dr[columnName] = value.ToInt64();
                    break;
                case "Boolean":
                    dr[columnName] = value.ToBoolean();
                    break;
                case "String":
                    dr[columnName] = value.ToString();
                    break;
                default:
                    if (dr[columnName] is Enum)
                    {
                        //枚举处理
                        int enumValue;
                        if (int.TryParse(value.ToString(), out enumValue))
                        {
                            // Numeric text is checked as an int against the enum's defined values
                            // before parsing, because Enum.Parse alone would also accept undefined
                            // numbers.
                            if (Enum.IsDefined(type, value.ToInt32()))
                            {
                                dr[columnName] = Enum.Parse(type, value.ToString());
                            }
                        }
                        else
                        {
                            if (Enum.IsDefined(type, value.ToString()))
                            {
                                try
                                {
                                    dr[columnName] = Enum.Parse(type, value.ToString());
                                }
                                catch (Exception e) { e.GetType(); }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 对象赋值(指定字段属性)
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pinfo"></param>
        /// <param name="value"></param>
        public static void SetValue(this object obj, PropertyInfo pinfo, object value)
        {
            // A null value leaves the property unchanged. The switch mirrors the DataRow overload,
            // with the enum branch keyed on the property's current value.
            if (value != null)
            {
                switch (pinfo.PropertyType.Name)
                {
                    case "Int32":
                        pinfo.SetValue(obj, value.ToInt32(), null);
                        break;
                    case "Int64":
                        pinfo.SetValue(obj, value.ToInt64(), null);
                        break;
                    case "Boolean":
                        pinfo.SetValue(obj, value.ToBoolean(), null);
                        break;
                    case "String":
                        pinfo.SetValue(obj, value.ToString(), null);
                        break;
                    default:
                        if (pinfo.GetValue(obj, null) is Enum)
                        {
                            //枚举处理
                            int enumValue;
                            if (int.TryParse(value.ToString(), out enumValue))
                            {
                                if (Enum.IsDefined(pinfo.PropertyType, value.ToInt32()))
                                {
                                    pinfo.SetValue(obj, Enum.Parse(pinfo.PropertyType, value.ToString()), null);
                                }
                            }
                            else
                            {
                                if (Enum.IsDefined(pinfo.PropertyType, value.ToString()))
                                {
                                    try
                                    {
                                        pinfo.SetValue(obj, Enum.Parse(pinfo.PropertyType, value.ToString()), null);
                                    }
                                    catch (Exception e) { e.GetType(); }
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sql数据库字段格式
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="dbtype"></param>
        /// <returns></returns>
        public static string ToSqlDbValue(this object obj, string dbtype)
        {
            // Converts a value to SQL text by the first word of dbtype. "int not null" is treated
            // as int, so "abc" becomes "0". decimal goes through ToDecimal, and every other type
            // uses plain ToString.
            string value = "";
            dbtype = dbtype.Split(' ')[0];
            switch (dbtype)
            {
                case "int":
                    value = obj.ToInt32().ToString();
                    break;
                case "decimal":
                    value = obj.ToDecimal().ToString();
                    break;
                default:
                    value = obj.ToString();
                    break;
            }
            return value;
        }
    }
}
