using System;
using System.IO;
using UnityEngine;  

public class FileUtils
{
  /// <summary>
  /// 系统文件路径
  /// </summary>
  private string syspath = string.Empty;

  /// <summary>
  /// 创建一个文件存取类对象
  /// </summary>
  public FileUtils()
  {
    // Captured once, so every path this instance builds joins names onto this folder.
    syspath = Application.persistentDataPath;
  }

  //实例化文件对象
  private static FileUtils instance = null;
  /// <summary>
  /// 获得实例对象
  /// </summary>
  public static FileUtils getInstance()
  {
    if(instance == null)
    { 
      instance = new FileUtils();
    }
    return instance;
  }

  /// <summary>
  /// 从StreamingAssets中读取内容
  /// </summary>
  public string readStreamingFile(string name)
  {
    string str = string.Empty;
    string path = Application.streamingAssetsPath + "/" +name;

    // A path not present on the file system, such as a packaged streaming assets URL, is fetched
    // with WWW, and the loop spins on the calling thread until the request completes.
    FileInfo fi = new FileInfo(path);
    if (!fi.Exists)
    {
      WWW wwwData = new WWW (path);
      while (!wwwData.isDone)
      {
      }
      str = wwwData.text;
    }
    else
    {
      StreamReader sr = null;
      sr = fi.OpenText();
      str = sr.ReadToEnd();
      sr.Close();
      sr.Dispose();
    }
    
    return str;
  }

  /// <summary>
  /// 写文件，覆盖方式
  /// </summary>
  public void WriteFile(string name, string info)
  {
    WriteFile(name, info, true);
  }

  /// <summary>
  /// 写文件
  /// </summary>
  /// <param name="overwrite">覆盖还是追加</param>
  public void WriteFile(string name, string info, bool overwrite)
  {
    StreamWriter sw;
    // When no file exists, both modes create it; CreateText truncates an existing file and
    // AppendText adds to its end. WriteLine puts a line break after info.
    FileInfo t = new FileInfo(syspath + "//" +name);
    if(!t.Exists)
    { 
      sw = t.CreateText(); 
    }
    else
    {
      if(overwrite)
        sw = t.CreateText(); 
      else
        sw = t.AppendText();
    }

    sw.WriteLine(info);
    sw.Close();
    sw.Dispose();
  }

  /// <summary>
  /// 读取文件内容
  /// </summary>
  /// <returns>字符串-读取到的内容</returns>
  public string ReadFile(string name)
  {
    StreamReader sr = null;
    try
    {
      // Any failure to open, such as a missing file, returns null instead of throwing.
      sr = File.OpenText(syspath + "//" +name);
    } 
    catch(Exception)
    { 
      return null;
    }

    string result = sr.ReadToEnd();
    sr.Close();
    sr.Dispose();
    return result;
  }

  /// <summary>
  /// 删除文件
  /// </summary>
  private void DeleteFile(string name)
  {
    File.Delete(syspath + "//" +name);
  }
}
