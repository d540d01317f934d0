using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CALVOVEL;

/// <summary>
/// 整个游戏的数据管理器
/// 数据的存储和保存
/// </summary>
public class UIGameManager : MonoBehaviour
{
    public Text text;//测试文本
    public static UIGameManager _instance;

    [HideInInspector]
    public Dictionary<PanelName, BasePanel> panelList;//面板列表

    public List<JsonData> jsonDataList;

    [HideInInspector]
    public int playNum = 1;//玩的次数
    //----按钮声音
    public AudioSource btnAudio;
    //---当前场景背景音乐
    [HideInInspector]
    public AudioSource audioSource;


    /// <summary>
    /// 当前选择（显示）的题目
    /// </summary>
    [HideInInspector]
    public SectionData currentSection;
    [HideInInspector]
    public StageData currentStage;
    [HideInInspector]
    public JsonData currentJson;
    [HideInInspector]
    public string language;//语言版本

    //缓存，建议使用系统API PlayPrefs自动实现数据的在各个值之间的自动赋值
    private int currentSectionId;
    private int currentStageId;
    private int currentJsonId;


    /// <summary>
    /// 总关卡
    /// </summary>
    [HideInInspector]
    public int maxJsonId;
    /// <summary>
    /// 总阶段
    /// </summary>
    [HideInInspector]
    public int maxStageId;

    /// <summary>
    /// 最大题目Id
    /// </summary>
    [HideInInspector]
    public int maxSectionId;

    /// <summary>
    /// 章节总数
    /// </summary>
    public StageConfigData stageconfig;

    public int StageNum;//章节数目
    public int SectionNum;//题目数目
    [HideInInspector]
    public bool openHit;
    [HideInInspector]
    public bool openAnswer;//广告提示
    [HideInInspector]
    public int isBuy;
    [HideInInspector]
    public int isShow;// 评论

    private string _read;


    /// <summary>
    /// Ids below 1 clamp to 1. Setting it refreshes three panels through UpdateSection, so they
    /// must be registered first.
    /// </summary>
    public int CurrentSectionId //对题目的管理
    {
        get
        {
            return currentSectionId;
        }
        set
        {
            if (value <= 0)
            {
                value = 1;
            }

            // A stage holds 4 questions; a fifth wraps to question 1 of the next stage.
            // CurrentStageId++ runs first, so currentStage below is already the new stage.
            if (value > 4)//切阶段
            {
                CurrentStageId++;
                playNum++;

                currentStage.isStageOpen = true;
                currentStage.section[0].isSectionOpen = true;
                value = 1;

                GetObj(PanelName.StageStrart).GetComponent<ZTZhangJieStrart>().ChangeAllText();
                UIGameManager._instance.OpenPanel(PanelName.StageStrart);
            }

            //是一个阶段单位
            currentSectionId = value;
            UpdateSection();
            //这个时候开启课程
            if (currentSectionId > maxSectionId && currentStageId == maxStageId)
            {
                maxSectionId = currentSectionId;
            }

        }
    }
    /// <summary>
    /// Must be set after CurrentJsonId, because it reads currentJsonId for the stage count and
    /// lookup.
    /// </summary>
    public int CurrentStageId
    {
        get
        {
            return currentStageId;
        }
        set
        {
            if (value <= 0)
            {
                value = 1;
            }

            // Past the configured stage count, move to the next file and restart at stage 1. A
            // currentJsonId of 0 would index the config at -1 and throw.
            if (value > GetSectionNum(currentJsonId))//切章节
            {
                if (currentJsonId == 1)
                {
                    maxSectionId++;
                }
                CurrentJsonId++;
                GetObj(PanelName.StageStrart).GetComponent<ZTZhangJieStrart>().ChangeStageStartImage();
                value = 1;
            }

            currentStageId = value;
            UpdateStage();
            //这个时候开启课程
            if (currentStageId > maxStageId && currentJsonId == maxJsonId)
            {
                maxStageId = currentStageId;
                maxSectionId = 1;
            }
        }
    }
    public int CurrentJsonId
    {
        get
        {
            return currentJsonId;
        }
        set
        {

            if (value <= 0)
            {
                value = 1;
            }

            currentJsonId = value;
            UpdateJson();
            //这个时候开启课程
            if (currentJsonId > maxJsonId)
            {
                maxJsonId = currentJsonId;
                maxStageId = 1;
            }
        }
    }

    /// <summary>
    /// The first instance wins. A later duplicate removes only this component, not its GameObject.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this);
        }


        // A saved "language" pref wins. Otherwise Chinese system languages give "Cn" and
        // everything else "En".
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("language")))
        {
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                language = "Cn";
            }
            else
            {
                language = "En";
            }
        }
        else
        {
            language = PlayerPrefs.GetString("language");
        }

        // Init reads language, so it must run after the block above.
        Init();

        LocalizationManager.GetInstance.Init();
        isGDT = 1;
    }

    private void Start()
    {
        btnAudio = GameObject.Find("PlayButtonAudio").GetComponent<AudioSource>();
        audioSource = gameObject.AddComponent<AudioSource>();

        // Needs every panel registered, because the Current* setters call GetPanel, which throws
        // otherwise. OpenLevel comes after because it reads the loaded max ids.
        UpdatePersonData();
        OpenLevel();

        GetObj(PanelName.StageStrart).GetComponent<ZTZhangJieStrart>().ChangeStageStartImage();
        GetObj(PanelName.StageStrart).GetComponent<ZTZhangJieStrart>().ChangeAllText();
    }


    private void Update()
    {
        // In the editor only, D clears every PlayerPrefs key, including the purchase and review flags.
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
        }
#endif
    }

    /// <summary>
    /// 读取出本地数据，更新数据
    /// </summary>
    private void UpdatePersonData()
    {
        #region  读取保存的数据

        // GetInt returns 0 for a missing key, so a fresh save starts each record at 1.
        maxJsonId = PlayerPrefs.GetInt(PersonData.maxJsonId) == 0 ? 1 : PlayerPrefs.GetInt(PersonData.maxJsonId);
        maxStageId = PlayerPrefs.GetInt(PersonData.maxStageId) == 0 ? 1 : PlayerPrefs.GetInt(PersonData.maxStageId);
        maxSectionId = PlayerPrefs.GetInt(PersonData.maxSectionId) == 0 ? 1 : PlayerPrefs.GetInt(PersonData.maxSectionId);

        // Order matters: file, then stage, then question, because each setter reads the ids above
        // it. Missing keys clamp to 1.
        CurrentJsonId = PlayerPrefs.GetInt(PersonData.CurrentJsonId);
        CurrentStageId = PlayerPrefs.GetInt(PersonData.CurrentStageId);
        CurrentSectionId = PlayerPrefs.GetInt(PersonData.CurrentSectionId);

        isBuy = PlayerPrefs.GetInt(PersonData.isBuy);
        isShow = PlayerPrefs.GetInt(PersonData.isShow);

        #endregion
    }

    #region json resource方案读取方式
    public void Init()
    {

        #region Json 资源方式
        //获取配置总表信息--获取关卡列表
        TextAsset configJson = Resources.Load<TextAsset>("Json/StageNum/StageConfig");
        // A 0 here stops loading, and jsonDataList stays empty.
        if (GameDataManager.Instance.UpdateStageNum(configJson.text) == 0)//判断总表是否存在
        {
            Debug.LogError("文件不存在");
            return;
        }

        //获取每关卡信息
        stageconfig = GameDataManager.Instance.stageConfig;
        // stageNum must not exceed the stage list length, or indexing throws. Config entry i
        // becomes jsonId i+1.
        for (int i = 0; i < stageconfig.stageNum; i++)//获取关卡章节
        {
            if (language == "Cn")//获取每个关卡章节用
            {
                GameDataManager.Instance.UpdateData(Resources.Load<TextAsset>(stageconfig.stage[i].CnStagePath).text);
            }
            else
            {
                GameDataManager.Instance.UpdateData(Resources.Load<TextAsset>(stageconfig.stage[i].EnStagePath).text);
            }
        }
        jsonDataList = GameDataManager.Instance.jsonDataList;
        #endregion
    }
    #endregion
    /// <summary>
    /// 添加面板（每个面板在自己的初始化的时候调用）
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="basePanel"></param>
    public void AddPanel(PanelName panel, BasePanel basePanel)
    {
        // Created on first registration, so AddPanel works whichever Awake runs first.
        if (panelList == null)
        {
            panelList = new Dictionary<PanelName, BasePanel>();
        }
        //字典不为空，而且已经包含key值
        if (panelList.Count != 0 && panelList.ContainsKey(panel))
        {
            return;
        }
        // A second panel under the same name is ignored; the first registered is kept.
        panelList.Add(panel, basePanel);
    }

    /// <summary>
    /// 获取节点
    /// </summary>
    /// <returns></returns>
    public GameObject GetObj(PanelName panelName)
    {
        // Unregistered names throw rather than return null. So does any lookup before the first
        // AddPanel, while the dictionary is still null.
        if (panelList.ContainsKey(panelName))
        {
            return this.panelList[panelName].gameObject;
        }
        else
        {
            throw new System.Exception(string.Format("面板{0}不存在", panelName));
        }
    }


    /// <summary>
    /// 获取面板
    /// </summary>
    /// <param name="panel"></param>
    /// <returns></returns>
    public T GetPanel<T>(PanelName panelName) where T : BasePanel
    {

        if (panelList.ContainsKey(panelName))
        {
            // The cast throws InvalidCastException if the registered panel is not a T.
            return (T)panelList[panelName];
        }
        else
        {
            throw new System.Exception(string.Format("面板{0}不存在", panelName));
        }
    }
    /// <summary>
    /// 提供接口对面板进行开启
    /// </summary>
    /// <param name="panelName"></param>
    public void OpenPanel(PanelName panelName)
    {
        if (panelList.ContainsKey(panelName))
        {
            panelList[panelName].Show();
        }
        else
        {
            throw new System.Exception(string.Format("面板{0}不存在", panelName));
        }
    }

    /// <summary>
    /// 提供接口对面板进行关闭
    /// </summary>
    /// <param name="panelName"></param>
    public void ClosePanel(PanelName panelName)
    {
        if (panelList.ContainsKey(panelName))
        {
            panelList[panelName].Hide();
        }
        else
        {
            throw new System.Exception(string.Format("面板{0}不存在", panelName));
        }

    }

    /// <summary>
    /// 获取指定题目问题信息
    /// </summary>
    /// <param name="sectionId"></param>
    /// <param name="stageId"></param>
    /// <param name="jsonId"></param>
    /// <returns></returns>
    public SectionData GetSection(int sectionId, int stageId, int jsonId)
    {
        // Matches the sectionId field, not list position. No match returns a new empty
        // SectionData, never null.
        List<SectionData> sectionDatas = GetStage(stageId, jsonId).section;
        foreach (SectionData item in sectionDatas)
        {
            if (item.sectionId == sectionId)
            {
                return item;
            }
        }
        return new SectionData();

    }
    /// <summary>
    /// 获取指定章节关卡信息
    /// </summary>
    /// <param name="stageId"></param>
    /// <param name="jsonId"></param>
    /// <returns></returns>
    public StageData GetStage(int stageId, int jsonId)
    {
        List<StageData> stageDatas = GetJsonInfo(jsonId).stage;
        foreach (StageData item in stageDatas)
        {
            if (item.stageId == stageId)
            {
                return item;
            }
        }
        // Matches the stageId field. No match returns a new empty StageData.
        return new StageData();
    }
    /// <summary>
    /// 获取指定阶段问题信息
    /// </summary>
    /// <param name="jsonId"></param>
    /// <returns></returns>
    public JsonData GetJsonInfo(int jsonId)
    {
        // jsonId is 1-based: 1 maps to index 0. Ids past the end return a new JsonData whose stage
        // list is null; 0 or below throws.
        if (jsonId > jsonDataList.Count)
        {
            return new JsonData();
        }
        return jsonDataList[jsonId - 1];

    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void UpdateSection()
    {
        currentSection = GetSection(CurrentSectionId, currentStageId, currentJsonId);

        GetPanel<ZTQuestionPanel>(PanelName.QuestionPanel).ChangeInfo();//颜色改变
        GetPanel<ZTTipPanel>(PanelName.HintPanel).ChangeHintInfo();//颜色改变
        GetPanel<ZTReSultPanel>(PanelName.SolvePanel).ChangeRightImageAndText();
    }

    public void UpdateStage()
    {
        currentStage = GetStage(CurrentStageId, currentJsonId);
        GetPanel<ZTGamePanel>(PanelName.GamePanel).ChangeImage(); //图片改变
    }

    public void UpdateJson()
    {
        currentJson = GetJsonInfo(currentJsonId);
    }

    /// <summary>
    /// Writes only progress. isBuy and isShow are written where they change.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt(PersonData.CurrentJsonId, CurrentJsonId);
        PlayerPrefs.SetInt(PersonData.CurrentStageId, CurrentStageId);
        PlayerPrefs.SetInt(PersonData.CurrentSectionId, CurrentSectionId);

        PlayerPrefs.SetInt(PersonData.maxJsonId, maxJsonId);
        PlayerPrefs.SetInt(PersonData.maxStageId, maxStageId);
        PlayerPrefs.SetInt(PersonData.maxSectionId, maxSectionId);
    }


    public int Openlevel;
    /// <summary>
    /// Every file before maxJsonId opens fully and is marked perfect. In file maxJsonId, stages
    /// below maxStageId do the same; stage maxStageId opens questions up to maxSectionId. With
    /// maxJsonId 2, maxStageId 3 and maxSectionId 2, that opens all of file 1, stages 1–2 of file
    /// 2, and questions 1–2 of stage 3.
    /// </summary>
    private void OpenLevel()//解锁
    {
        for (int i = 0; i < jsonDataList.Count; i++)//阶段
        {
            if (maxJsonId > i + 1)
            {
                foreach (StageData stageData in jsonDataList[i].stage)//关卡
                {
                    stageData.isStageOpen = true;
                    foreach (SectionData sectionData in stageData.section)//每道题
                    {
                        sectionData.isSectionOpen = true;
                        sectionData.isPrefect = true;
                    }
                }
            }

            if (maxJsonId == i + 1)//解锁当前阶段
            {
                foreach (StageData stageData in jsonDataList[i].stage)
                {
                    if (stageData.stageId < maxStageId)
                    {
                        stageData.isStageOpen = true;
                        foreach (SectionData sectionData in stageData.section)//每道题
                        {
                            sectionData.isSectionOpen = true;
                            sectionData.isPrefect = true;
                        }
                    }
                    if (stageData.stageId == maxStageId)
                    {
                        stageData.isStageOpen = true;
                        foreach (SectionData sectionData in stageData.section)//每道题
                        {
                            if (sectionData.sectionId < maxSectionId)
                            {
                                sectionData.isSectionOpen = true;
                                sectionData.isPrefect = true;
                            }

                            if (sectionData.sectionId == maxSectionId)
                            {

                                sectionData.isSectionOpen = true;

                                // The furthest question counts as perfect only once the "Over" key
                                // exists.
                                if (PlayerPrefs.HasKey(PersonData.Over))
                                {
                                    sectionData.isPrefect = true;
                                }

                            }

                            // Stopping here assumes questions are listed in ascending sectionId.
                            if (sectionData.sectionId > maxSectionId)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Later files stay locked. The loop stops at the first one.
            if (maxJsonId < i + 1)
            {
                break;
            }
        }


        // Also opens file 1 stages with ids up to Openlevel, stopping at the first larger id. It
        // does not mark them perfect and needs at least one loaded file.
        foreach (var item in jsonDataList[0].stage)
        {
            if (item.stageId > Openlevel)
            {
                return;
            }
            else
            {
                item.isStageOpen = true;
            }
            foreach (var jt in item.section)
            {
                jt.isSectionOpen = true;
            }
        }

    }

    /// <summary>
    /// 广告提示
    /// </summary>
    public void OpenHit()
    {
        // One-shot: marks the current question's hint as seen, shows the hint panel and clears the
        // flag.
        if (openHit)
        {
            currentSection.isHint = true;
            OpenPanel(PanelName.HintPanel);
            openHit = false;
        }
    }

    public void OpenAnswer()
    {
        // One-shot: swaps the hint panel for the solution panel.
        if (openAnswer)
        {
            ClosePanel(PanelName.HintPanel);
            _instance.OpenPanel(PanelName.SolvePanel);
            openAnswer = false;
        }
    }

    public void CloseConfig()
    {
        ClosePanel(PanelName.ConfigPanel);
    }

    public void Share()
    {
    }
    public void Comment()
    {
        Application.OpenURL("https://www.taptap.com/app/178334");
        Debug.Log("这里是安卓设备");
    }
    public void GoWeb()
    {
        Application.OpenURL("https://www.taptap.com/app/178334");
    }
    public void OnBuy()//购买了广告
    {
        // Writes only the pref. The isBuy field keeps its value until the next UpdatePersonData.
        PlayerPrefs.SetInt(PersonData.isBuy, 1);
    }

    /// <summary>
    /// 获取某关关卡数
    /// </summary>
    /// <returns></returns>
    public int GetSectionNum(int jsonId)
    {
        // Takes a 1-based index into stageconfig.stage. CurrentStageId treats the result as the
        // stage count of that file.
        return stageconfig.stage[jsonId - 1].sectionNum;
    }

    /// <summary>
    /// 测试专用开启指定关卡
    /// </summary>
    public void Open()
    {
        // Opens every stage and question in memory, without marking them perfect and without
        // saving.
        foreach (var item in jsonDataList)//遍历章节列表
        {
            foreach (var jt in item.stage)//每个章节的关卡情况
            {
                jt.isStageOpen = true;

                foreach (var k in jt.section)
                {
                    k.isSectionOpen = true;
                }
            }
        }
    }
    public void ChangeLaug()
    {
        // Runs as a coroutine on this component, so it halts if this object is deactivated or
        // destroyed.
        StartCoroutine(LocalizationManager.GetInstance.Read());
    }
    public int isGDT;
}
