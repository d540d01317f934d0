/*
 * PlayerPrefs key names for progress, purchase and review flags, used by the load and save code.
 */
using UnityEngine;

public class PersonData
{
    public const string maxJsonId = "ZTSSXS10maxJsonId";
    public const string maxStageId = "ZTSSXS10maxStageId";
    public const string maxSectionId = "ZTSSXS10maxSectionId";

    public const string CurrentJsonId = "ZTSSXS10JsonId";
    public const string CurrentStageId = "ZTSSXS10StageId";
    public const string CurrentSectionId = "ZTSSXS10SectionId";

    /// <summary>
    /// IAPManager writes this same key as a string literal, so the two must change together.
    /// </summary>
    public const string isBuy = "ZTSSXS10isBuy";
    public const string isShow = "ZTSSXS10isShow";

    public const string lastMaxStageId = "ZTSSXS10astMaxStageId";
    public const string lastMaxSectionId = "ZTSSXS10lastMaxSectionId";


    public const string Over = "Over";
    public const string First = "First";
}
