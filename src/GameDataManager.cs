/*
 * Lazily created singleton that holds parsed level data. UpdateStageNum parses the master config
 * into stageConfig. Each UpdateData call parses one level file and appends it to jsonDataList, so
 * list order follows call order. Both methods return 1 on success, and return 0 on a null or empty
 * string without changing anything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class GameDataManager
{
    [SerializeField]
    public List<JsonData> jsonDataList = new List<JsonData>();

    private JsonData jsonData = new JsonData();


    [SerializeField]
    public StageConfigData stageConfig;

    private static GameDataManager m_instance;
    public static GameDataManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameDataManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// 解析关卡json文件
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public int UpdateData(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }
        // Every call appends, so passing the same text twice stores two entries.
        jsonData = JsonUtility.FromJson<JsonData>(json);
        jsonDataList.Add(jsonData);
        return 1;
    }

    /// <summary>
    /// 解析总json文件
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public int UpdateStageNum(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }
        stageConfig= JsonUtility.FromJson<StageConfigData>(json);
        return 1;
    }

}
