/*
 * Serializable data shapes for level content. A level file holds stages, and each stage holds
 * questions. The master config lists per-level file paths in three languages plus a count.
 * JsonUtility maps JSON keys onto these field names.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// json文件结构类
/// </summary>
[System.Serializable]
public class JsonData
{
    [SerializeField]
    public List<StageData> stage;
}

/// <summary>
/// 题目信息
/// </summary>
[System.Serializable]
public class SectionData
{

    public int sectionId; //题目ID
    public string sectionName;//关卡名字
    public string question;//题目
    public string answer;//答案
    public string hint;//提示
    public int answer_x;
    public int answer_y;
    public int answer_w;
    public int answer_h;
    public string answer_image;
    /// <summary>
    /// UIGameManager sets these flags at runtime as questions unlock or hints are viewed.
    /// </summary>
    public bool isHint;
    public bool isSectionOpen;
    public bool isPrefect; 

}

[System.Serializable]
public class StageConfigData
{
    public int stageNum;
    [SerializeField]
    public List<UseStageData> stage;
}


/// <summary>
/// 章节信息
/// </summary>
[System.Serializable]
public class StageData
{
    public int stageId;
    public string stageName;
    public string illust;

    [SerializeField]
    public List<SectionData> section;
    public bool isStageOpen;
}

[System.Serializable]
public class UseStageData
{
    public int stageId;
    public string CnStagePath;
    public string EnStagePath;
    public string RuStagePath;
    /// <summary>
    /// UIGameManager reads this value as the number of stages in the file.
    /// </summary>
    public int sectionNum;
}
