/*
 * Asset that keeps a list of parsed level files in a ScriptableObject.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// json数据结构类，多个json文件读取后的数据，用来存储在ScriptableObject（资源类）中
/// 打包后ScriptableObject再转存到程序后台数据
/// </summary>
public class JsonDataGrounp :ScriptableObject
{
    [SerializeField]
    public List<JsonData> jsonDataGrounp;
}
