/*
 * Asset that keeps a list of master stage configs.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageDataGrounp : ScriptableObject
{
    [SerializeField]
    public List<StageConfigData> stageConfig;
}
