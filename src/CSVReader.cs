/*
 * Turns CSV text into columns keyed by header name. The first record gives the column names. Each
 * later record adds one entry to every column. The constructor taking an object is bound to the
 * TextAsset overload, because its argument's static type is object. The byte array constructor
 * uses the other overload, which runs the same parsing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CSVReader
{
    public string m_strFileName;
    private int m_count = 0;
    Dictionary<string, List<string>> m_dictTable = new Dictionary<string, List<string>>();    
    public CSVReader(string strFileName, object csvOb)
    {
        m_strFileName = strFileName;
        OnCSVLoad(csvOb);
    }

	public CSVReader(byte[] bytes)
	{
		OnCSVLoad(bytes);
	}
    private void OnCSVLoad(byte[] bytes)
    {
        ByteReader reader = new ByteReader(bytes);
        BetterList<string> fieldList = reader.ReadCSV();

        // Create the dictionary table
        for (int i = 0; i < fieldList.size; ++i)
        {
            // A repeated header name makes Add throw, so headers must be unique.
            m_dictTable.Add(fieldList[i], new List<string>());
        }

        string ID = fieldList[0];
        fieldList = reader.ReadCSV();
        while (fieldList != null)
        {
            int i = 0;
            // Fields are paired with columns by enumeration position; a short record pads the
            // remaining columns with empty strings, and extra fields are dropped.
            foreach (var item in m_dictTable)
            {
                string content = string.Empty;
                if (i <= fieldList.size - 1)
                {
                    content = fieldList[i].Replace("\"\"", "\"");
                }
                item.Value.Add(content);
                i++;
            }
            fieldList = reader.ReadCSV();
        }
        reader.ReadLine();
        // The row count comes from the first column; padding keeps every column the same length.
        m_count = m_dictTable[ID].Count;
    }
    private void OnCSVLoad(object CSVOb)
    {
        ByteReader reader = new ByteReader(CSVOb as TextAsset);
        BetterList<string> fieldList = reader.ReadCSV();

        // Create the dictionary table
        for (int i = 0; i < fieldList.size; ++i)
        {
            m_dictTable.Add(fieldList[i], new List<string>());
        }

        string ID = fieldList[0];
        fieldList = reader.ReadCSV();
        while (fieldList != null)
        {
            int i = 0;
            foreach (var item in m_dictTable)
            {
                string content = string.Empty;
                if (i <= fieldList.size - 1)
                {
                    content = fieldList[i].Replace("\"\"", "\"");
                }
                item.Value.Add(content);
                i++;
            }
            fieldList = reader.ReadCSV();
        }
        reader.ReadLine();
        m_count = m_dictTable[ID].Count;
    }

    /////////////读数据接口
    public int GetNum()
    {
        return m_count;
    }

    public string GetTableValue(int nID, string strColumnName)
    {
        string str = null;
        List<string> list = new List<string>();
        if (m_dictTable.TryGetValue(strColumnName, out list))
        {
            // nID counts from 1: nID 1 reads the first data record. An unknown column returns
            // null, and an nID outside the rows throws.
            str = list[nID - 1];
        }
        return str;
    }
} 
