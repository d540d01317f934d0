/*
 * Keeps one lazily created table of localized strings, read from key=value lines in a file named
 * after the chosen language. Init takes the language from the saved Language preference, or from
 * the system language when that is empty, then fills the table from a Resources text asset. Read
 * can add entries from the same-named StreamingAssets file, and both depend on language being set
 * first. GetValue finds nothing until one of them has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class LocalizationManager
{

    private static LocalizationManager _instance;

    //语音
    public string language;
    public const string chinese = "Chinese";
    public const string english = "English";
    const string japanese= "Japanese";
    const string russian= "Russian";
    

  
      Dictionary<string, string> dic = new Dictionary<string, string>();

    //转成单例
    public static LocalizationManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();
            }
            return _instance;
        }

    }

   

    //根据语言获取对应的语言文本
    
    public static string GetLanguage()
    {
        // Chinese and ChineseSimplified both map to Chinese. Any other language, including
        // ChineseTraditional, falls back to English.
        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            return chinese;
        }
       else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return chinese;
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return japanese;
        }
        else if (Application.systemLanguage == SystemLanguage.Russian)
        {
            return russian;
        }
        else
        {
            return english;
        }
    }

    ///初始化取到对应语言设置对应的文本
    public void Init()
    {
        dic.Clear();
        //当前语言是PlayerPrefs存储的，返回的时什么

        language = string.IsNullOrEmpty(PlayerPrefs.GetString("Language")) ? GetLanguage() : PlayerPrefs.GetString("Language");

        //安卓平台把这个文件对应的文本分割的键与值加入字典中
        foreach (var item in Resources.Load<TextAsset>(language).text.Split('\n'))
       {
           if (item !=null)
            {
               // Each line is split on '=', so "a=b=c" stores "b" under "a". Lines without '=' are
               // skipped, and for a repeated key the first line wins.
               string[] w = item.Split('=');
               if (w.Length > 1 && !dic.ContainsKey(w[0]))
                {
                   dic.Add(w[0],w[1]);
               }
           }
        }


    }

    // 获取文本
    public string GetValue(string key)
    {

        // An unknown key yields null rather than throwing.
        if (!dic.ContainsKey(key))
        {
           return null;
        }
        string value = null;
        dic.TryGetValue(key, out value);
        return value;
     }

    //IEnumerator +UnityWebRequest 异步请求资源路径下的文件
     public IEnumerator Read()
      {
         UnityWebRequest request = UnityWebRequest.Get(Application.streamingAssetsPath + "/"+language);
 
        yield return request.SendWebRequest();
        //将下载的文本分割的键与值加入字典中
         foreach (var item in request.downloadHandler.text.Split('\n'))
         {
          if (item != null)
             {
              string[] w = item.Split('=');
              if (w.Length > 1 && w[0] != null && !dic.ContainsKey(w[0]))
                  {
                   dic.Add(w[0], w[1]);
                  }
              }
         }
         request.Dispose();
    }
    
}
