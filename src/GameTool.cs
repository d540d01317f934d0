using UnityEngine;
using System.IO;

public class GameTool
{
    /// <summary>
    /// 将对象data序列化后写入path
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <param name="data"></param>
    public static void Save<T>(string path, T data)
    {
        // Save replaces the whole file with the JSON of data. The directory must already exist.
        if (!File.Exists(path))
        {
            File.Create(path).Dispose();
        }
        string json = JsonUtility.ToJson(data);
        File.WriteAllText(path, json);

    }
    /// <summary>
    /// 将path路径下的json文件反序列化后返回T类型的对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <returns></returns>
    public static T GetData<T>(string path)
    {
        // Throws when the file is missing. JsonUtility needs T to be a serializable class or
        // struct.
        return JsonUtility.FromJson<T>(File.ReadAllText(path));
    }

}
