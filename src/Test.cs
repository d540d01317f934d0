using System.Collections.Generic;
using UnityEngine;

public class Test : MonoBehaviour
{
    public JsonDataGrounp jsonData;
    public StageDataGrounp stageConfig;


    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    public void Init()
    {
        JsonData();
        StageConfig();
    }


    /// <summary>
    /// 1.把大关数据拿出来
    /// 2.存储到C#资源里面
    /// </summary>
    public void JsonData()
    {
        List<JsonData> jsonDataString = GameDataManager.Instance.jsonDataList;

        // This assigns the list itself, not a copy, so later additions to GameDataManager's list
        // appear here too.
        jsonData.jsonDataGrounp = jsonDataString;
    }

    /// <summary>
    /// 总表
    /// </summary>
    public void StageConfig()
    {
        // Throws if the asset's list is null. Each call adds another entry.
        stageConfig.stageConfig.Add(GameDataManager.Instance.stageConfig);

    }
}
