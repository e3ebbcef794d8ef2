/*
 * Writes a list of objects to a CSV file, one column for each public property of T whose name
 * isn't ID in any letter case. A header line comes first. Each row reads the values through
 * reflection, reformats numeric ones and quotes any field with a comma, quote or line break. The
 * file is resolved against the current directory and replaced if it exists. Any exception along
 * the way, from reflection, parsing or file access, is caught, and the method returns false.
 */
using System;
using System.Text;
using System.Reflection;
using System.IO;
using System.Collections.Generic;


public static class CsvHelper
{
    /// <summary>  
    /// List<T>数据保存到csv文件  
    /// 对list中类属性字段的"ID"按首字母无关大小写进行忽略，以便兼容mysql中的物理主键ID。  
    /// </summary>  
    /// <typeparam name="T">类的类型</typeparam>  
    /// <param name="fileName">csv文件路径</param>  
    /// <param name="listModel">待保存的list</param>  
    /// <returns>bool</returns>  
    public static bool SaveAsCSV<T>(string fileName, IList<T> listModel) where T : class, new()
    {
        bool isResult = false;

        try
        {
            StringBuilder sbCSV = new StringBuilder();
            const BindingFlags bFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Type modelType = typeof(T);
            // GetProperties with no flags returns public properties, so non-public members never
            // become columns.
            PropertyInfo[] arrayPropertyInfo = modelType.GetProperties();
            string strFileds = String.Empty;
            List<string> listProerty = new List<string>();

            //获取属性标题  
            foreach (var item in arrayPropertyInfo)
            {
                // The comparison uppercases the name first, so Id, id and ID are all skipped.
                if (String.Compare(item.Name.ToUpper(), "ID") != 0)
                {
                    if (!listProerty.Contains(item.Name))
                    {
                        listProerty.Add(item.Name);
                    }
                    strFileds += item.Name + ",";
                }
            }

            //创建标题 直接传入最外层sbCSV，然后使用Trim()会不正确的移除一些字符串数据的前后','双引号，故先另外创建StringBuilder对象  
            sbCSV.AppendLine(strFileds.Trim(','));

            //逐条记录遍历  
            foreach (T item in listModel)
            {
                string strCsvLineData = String.Empty;

                foreach (var dataPropertyItem in listProerty)
                {
                    foreach (var propertyItem in arrayPropertyInfo)
                    {
                        if (String.Compare(propertyItem.Name.ToUpper(), dataPropertyItem.ToUpper()) == 0)
                        {
                            // Looked up on the item's runtime type, so a subclass instance is read
                            // through its own property of that name; a missing property still
                            // writes an empty field to keep columns aligned.
                            PropertyInfo property = item.GetType().GetProperty(propertyItem.Name);

                            if (property != null)
                            {
                                // Null becomes an empty field and skips the numeric step; values
                                // are trimmed before the quoting test.
                                string strData = property.GetValue(item, null) == null ? String.Empty : property.GetValue(item, null).ToString().Trim();
                                //格式化  
                                if (!String.IsNullOrEmpty(strData))
                                {
                                    Type dataType = property.PropertyType;

                                    // Numeric fields are parsed and printed again in the current
                                    // culture; quoting is applied afterwards.
                                    if (dataType.Equals(typeof(Nullable<decimal>)))
                                    {
                                        strData = decimal.Parse(strData).ToString();
                                    }
                                    else if (dataType.Equals(typeof(decimal)))
                                    {
                                        strData = decimal.Parse(strData).ToString();
                                    }
                                    else if (dataType.Equals(typeof(Nullable<double>)))
                                    {
                                        strData = double.Parse(strData).ToString();
                                    }
                                    else if (dataType.Equals(typeof(double)))
                                    {
                                        strData = double.Parse(strData).ToString();
                                    }
                                    else if (dataType.Equals(typeof(Nullable<float>)))
                                    {
                                        strData = float.Parse(strData).ToString();
                                    }
                                    else if (dataType.Equals(typeof(float)))
                                    {
                                        strData = float.Parse(strData).ToString();
                                    }
                                }

                                //如果包括逗号，则使用双引号括起（含有双引号的，先把双引号变成两个双引号，然后用双引号括起）  
                                if (strData.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) != -1)
                                {
                                    // A field containing a comma, quote or line break is quoted and
                                    // its quotes are doubled, so a,"b" becomes "a,""b""".
                                    strData = "\"" + strData.Replace("\"", "\"\"") + "\"";
                                }

                                // Every field ends with a comma and the last one is cut after the
                                // loop; a type whose only property is ID leaves the line empty,
                                // Substring(0, -1) throws, and the catch turns that into false.
                                strCsvLineData += strData + ",";
                            }
                            else
                            {
                                strCsvLineData += ",";
                            }

                            // Stops at the first matching property, so each column is written once
                            // per row.
                            break;
                        }
                    }
                }

                //截掉每条数据的最后一个逗号  
                strCsvLineData = strCsvLineData.Substring(0, strCsvLineData.Length - 1);
                //添加一行  
                sbCSV.AppendLine(strCsvLineData);
            }

            //完成文件写入  
            string strTextDataToWtiteFile = sbCSV.ToString();

            string strCurrentDirRootPath = Directory.GetCurrentDirectory();
            string strCurrentDirFilePath = Path.Combine(strCurrentDirRootPath, fileName);

            // Deleting first lets CreateNew succeed; a file that cannot be deleted makes the
            // method return false.
            if (File.Exists(strCurrentDirFilePath))
            {
                File.Delete(strCurrentDirFilePath);
            }

            using (FileStream stream = new FileStream(strCurrentDirFilePath, FileMode.CreateNew, FileAccess.Write))
            {
                // Encoding.Default is the platform's default encoding, so the bytes written depend
                // on where the code runs.
                StreamWriter streamWriter = new StreamWriter(stream, Encoding.Default);
                streamWriter.Flush();
                streamWriter.Write(strTextDataToWtiteFile);
                streamWriter.Flush();
                streamWriter.Close();
            }

            isResult = true;
        }
        catch
        {
            isResult = false;
        }

        return isResult;
    }
}
