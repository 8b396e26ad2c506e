/*
 * Startup version checking for the game, plus a set of transform shortcuts. VersionPanel registers
 * for "OnVersionUpdate" messages, then asks VersionManager to load the local version and start an
 * updater coroutine. The update SDK reports back through VersionUpdateCallBack, which writes
 * GlobalVariables and broadcasts events. The panel turns those events into progress UI, a scene
 * load or a quit prompt. VersionFunction builds JSON configuration strings from local paths, the
 * local version and the server list in TCLSConfig. The transform extension methods stand apart
 * from this flow and share two static scratch vectors.
 */
using System;
using Apollo;
using IIPSMobile;
using UnityEngine;

/// <summary>
/// Extension methods that read or overwrite one part of position, rotation or scale without the
/// caller building a vector; each single-axis setter reads the other two components back from the
/// transform and forwards them to the three-value setter.
/// </summary>
public static class UbhTransformExtention
{
    /// <summary>
    /// Scratch values reused by every method so no new vectors are constructed; because they are
    /// shared static state, a method can rely only on what it wrote there during the same call.
    /// </summary>
    private static Vector2 _TempVector2 = Vector2.zero;
    private static Vector3 _TempVector3 = Vector3.zero;

    /// <summary>
    /// Drops z; Vector2 is a struct, so the caller receives a copy that later writes to
    /// _TempVector2 do not change.
    /// </summary>
    public static Vector2 GetLocalPositionVector2(this Transform transform)
	{
		_TempVector2.x = transform.localPosition.x;
		_TempVector2.y = transform.localPosition.y;
		return _TempVector2;
	}

	public static Vector2 GetPositionVector2(this Transform transform)
	{
		_TempVector2.x = transform.position.x;
		_TempVector2.y = transform.position.y;
		return _TempVector2;
	}

    /// <summary>
    /// Rotates about the world z axis so the side named by forward points at target. Example: a
    /// target directly above gives atan2 of 90 degrees; with forward up the offset is 90, so the
    /// rotation is 0 and the up side already faces the target.
    /// </summary>
    public static void LookAt2D( this Transform transform, Transform target , Vector2 forward)
    {
        float forwardDiffPoint = GetForwardDiffPoint(forward);
        Vector3 to = target.position - transform.position;
        // The implicit conversion discards the z difference, so only the direction in the xy plane
        // matters.
        Vector2 vector = to;
        // Converts radians to degrees, which Quaternion.AngleAxis expects.
        float z = Mathf.Atan2(vector.y, vector.x) * 57.29578f;
        transform.rotation = Quaternion.AngleAxis(z - forwardDiffPoint, Vector3.forward);
    }

    /// <summary>
    /// Offset in degrees between the facing side and the +x axis; only up gets a nonzero value, and
    /// every other vector, including right, yields 0.
    /// </summary>
    private static float GetForwardDiffPoint(Vector2 forward)
    {
        if (forward.Equals(Vector2.up))
        {
            return 90.0f;
        }

        if (forward.Equals(Vector2.right))
        {
            return 0.0f;
        }

        return 0.0f;
    }
    
	public static void SetLocalPosition(this Transform transform, float x, float y, float z)
	{
		_TempVector3.x = x;
		_TempVector3.y = y;
		_TempVector3.z = z;
		transform.localPosition = _TempVector3;
	}

	public static void SetLocalPositionX(this Transform transform, float x)
	{
		SetLocalPosition(transform, x, transform.localPosition.y, transform.localPosition.z);
	}

	public static void SetLocalPositionY(this Transform transform, float y)
	{
		SetLocalPosition(transform, transform.localPosition.x, y, transform.localPosition.z);
	}

	public static void SetLocalPositionZ(this Transform transform, float z)
	{
		SetLocalPosition(transform, transform.localPosition.x, transform.localPosition.y, z);
	}

	/// <summary>
	/// Adds to the current local position; a zero delta leaves that component unchanged, which the
	/// single-axis variants rely on.
	/// </summary>
	public static void AddLocalPosition(this Transform transform, float x, float y, float z)
	{
		_TempVector3.x = transform.localPosition.x + x;
		_TempVector3.y = transform.localPosition.y + y;
		_TempVector3.z = transform.localPosition.z + z;
		transform.localPosition = _TempVector3;
	}

	public static void AddLocalPositionX(this Transform transform, float x)
	{
		AddLocalPosition(transform, x, 0f, 0f);
	}

	public static void AddLocalPositionY(this Transform transform, float y)
	{
		AddLocalPosition(transform, 0f, y, 0f);
	}

	public static void AddLocalPositionZ(this Transform transform, float z)
	{
		AddLocalPosition(transform, 0f, 0f, z);
	}

	public static void SetPosition(this Transform transform, float x, float y, float z)
	{
		_TempVector3.x = x;
		_TempVector3.y = y;
		_TempVector3.z = z;
		transform.position = _TempVector3;
	}

	public static void SetPositionX(this Transform transform, float x)
	{
		SetPosition(transform, x, transform.position.y, transform.position.z);
	}

	public static void SetPositionY(this Transform transform, float y)
	{
		SetPosition(transform, transform.position.x, y, transform.position.z);
	}

	public static void SetPositionZ(this Transform transform, float z)
	{
		SetPosition(transform, transform.position.x, transform.position.y, z);
	}

	public static void AddPosition(this Transform transform, float x, float y, float z)
	{
		_TempVector3.x = transform.position.x + x;
		_TempVector3.y = transform.position.y + y;
		_TempVector3.z = transform.position.z + z;
		transform.position = _TempVector3;
	}

	public static void AddPositionX(this Transform transform, float x)
	{
		AddPosition(transform, x, 0f, 0f);
	}

	public static void AddPositionY(this Transform transform, float y)
	{
		AddPosition(transform, 0f, y, 0f);
	}

	public static void AddPositionZ(this Transform transform, float z)
	{
		AddPosition(transform, 0f, 0f, z);
	}

	/// <summary>
	/// Writes Euler angles in degrees; Unity stores rotation as a quaternion, so angles read back
	/// by the single-axis setters can be an equivalent but different triple from the one written.
	/// </summary>
	public static void SetLocalRotation(this Transform transform, float x, float y, float z)
	{
		_TempVector3.x = x;
		_TempVector3.y = y;
		_TempVector3.z = z;
		transform.localEulerAngles = _TempVector3;
	}

	public static void SetLocalRotationX(this Transform transform, float x)
	{
		SetLocalRotation(transform, x, transform.localEulerAngles.y, transform.localEulerAngles.z);
	}

	public static void SetLocalRotationY(this Transform transform, float y)
	{
		SetLocalRotation(transform, transform.localEulerAngles.x, y, transform.localEulerAngles.z);
	}

	public static void SetLocalRotationZ(this Transform transform, float z)
	{
		SetLocalRotation(transform, transform.localEulerAngles.x, transform.localEulerAngles.y, z);
	}

	/// <summary>
	/// Adds the deltas to angles read back from the stored rotation, so the result goes through the
	/// same conversion as SetLocalRotation.
	/// </summary>
	public static void AddLocalRotation(this Transform transform, float x, float y, float z)
	{
		_TempVector3.x = transform.localEulerAngles.x + x;
		_TempVector3.y = transform.localEulerAngles.y + y;
		_TempVector3.z = transform.localEulerAngles.z + z;
		transform.localEulerAngles = _TempVector3;
	}

	public static void AddLocalRotationX(this Transform transform, float x)
	{
		AddLocalRotation(transform, x, 0f, 0f);
	}

	public static void AddLocalRotationY(this Transform transform, float y)
	{
		AddLocalRotation(transform, 0f, y, 0f);
	}

	public static void AddLocalRotationZ(this Transform transform, float z)
	{
		AddLocalRotation(transform, 0f, 0f, z);
	}

	public static void SetRotation(this Transform transform, float x, float y, float z)
	{
		_TempVector3.x = x;
		_TempVector3.y = y;
		_TempVector3.z = z;
		transform.eulerAngles = _TempVector3;
	}

	public static void SetRotationX(this Transform transform, float x)
	{
		SetRotation(transform, x, transform.eulerAngles.y, transform.eulerAngles.z);
	}

	public static void SetRotationY(this Transform transform, float y)
	{
		SetRotation(transform, transform.eulerAngles.x, y, transform.eulerAngles.z);
	}

	public static void SetRotationZ(this Transform transform, float z)
	{
		SetRotation(transform, transform.eulerAngles.x, transform.eulerAngles.y, z);
	}

	public static void AddRotation(this Transform transform, float x, float y, float z)
	{
		_TempVector3.x = transform.eulerAngles.x + x;
		_TempVector3.y = transform.eulerAngles.y + y;
		_TempVector3.z = transform.eulerAngles.z + z;
		transform.eulerAngles = _TempVector3;
	}

	public static void AddRotationX(this Transform transform, float x)
	{
		AddRotation(transform, x, 0f, 0f);
	}

	public static void AddRotationY(this Transform transform, float y)
	{
		AddRotation(transform, 0f, y, 0f);
	}

	public static void AddRotationZ(this Transform transform, float z)
	{
		AddRotation(transform, 0f, 0f, z);
	}

	/// <summary>
	/// Only a local scale setter exists, since Transform exposes no settable world scale.
	/// </summary>
	public static void SetLocalScale(this Transform transform, float x, float y, float z)
	{
		_TempVector3.x = x;
		_TempVector3.y = y;
		_TempVector3.z = z;
		transform.localScale = _TempVector3;
	}

	public static void SetLocalScaleX(this Transform transform, float x)
	{
		SetLocalScale(transform, x, transform.localScale.y, transform.localScale.z);
	}

	public static void SetLocalScaleY(this Transform transform, float y)
	{
		SetLocalScale(transform, transform.localScale.x, y, transform.localScale.z);
	}

	public static void SetLocalScaleZ(this Transform transform, float z)
	{
		SetLocalScale(transform, transform.localScale.x, transform.localScale.y, z);
	}
}
/// <summary>
/// Static lookup of server endpoints and service ids used when the update configs are built.
/// </summary>
public class TCLSConfig
{
	private static readonly string[] DIR_SVR_LIST = {
		"dirsvr.example"
	};

	private static readonly int[] DIR_PORT_LIST = {
		20002 ,
		20004 ,
		20006 
	};


	private static readonly string[] TEST_DIR_SVR_LIST = {
		"test.dirsvr.example",
		"203.0.113.7"
	};

	private static readonly int[] TEST_DIR_PORT_LIST = {
		10002,
		10004,
		10006
	};


	/// <summary>
	/// Already a JSON array literal; the config builders insert it unquoted as the value of
	/// m_server_url_list, so it must remain valid JSON.
	/// </summary>
	private static readonly String VER_SVR_LIST = "[\"tcp://dirsvr.example:20001\",\"tcp://203.0.113.1:20001\",\"tcp://203.0.113.2:20001\",\"tcp://203.0.113.3:20001\",\"tcp://203.0.113.4:20001\",\"tcp://203.0.113.5:20001\",\"tcp://203.0.113.6:20001\"]";
	private static readonly String TEST_VER_SVR_LIST = "[\"tcp://test.dirsvr.example:10001\",\"tcp://203.0.113.7:10001\"]";

	private static readonly int QQ_ANDROID_SID = 0;
	private static readonly int QQ_IOS_SID = 0;
	private static readonly int WX_ANDROID_SID = 0;
	private static readonly int WX_IOS_SID = 0;
	private static readonly int GUEST_IOS_SID = 0;
	private static readonly int TEST_ANDROID_SID = 0;

	public static string[] DirSvrList
	{
		get
		{
            return DIR_SVR_LIST;
		}
	}

	public static int[] DirSvrPortList
	{
		get
		{
			return DIR_PORT_LIST;
		}
	}

	/// <summary>
	/// Picks a service id from the platform that LoginScript recorded. Example: a Weixin platform
	/// value returns WX_ANDROID_SID, and any value other than the three checked falls through to
	/// TEST_ANDROID_SID.
	/// </summary>
	public static int DirSvrID
	{
		get
		{
			ApolloPlatform platform = LoginScript.m_Platform;
			if (platform == ApolloPlatform.QQ)
			{
				return QQ_ANDROID_SID;
			}

			if (platform == ApolloPlatform.Weixin)
			{
				return WX_ANDROID_SID;
			}

			if (platform == ApolloPlatform.Guest)
			{
				return GUEST_IOS_SID;
			}

			return TEST_ANDROID_SID;
		}
	}

	public static String VerSvr
	{
		get
		{
			return VER_SVR_LIST;
		}
	}

	/// <summary>
	/// Does not depend on the platform; every config builder sends this value as m_service_id.
	/// </summary>
	public static int VerSvrID
	{
		get
		{
			return QQ_ANDROID_SID;
		}
	}
}

/// <summary>
/// Path helpers and JSON config builders for the update SDK; String.Format emits literal JSON
/// braces from doubled braces and fills the {n} markers with the listed arguments.
/// </summary>
public class VersionFunction
{
    //下载目录
    public static string GetDownloadDir()
    {
        // persistentDataPath is writable at runtime; the folder is created on demand, so callers
        // can use the returned path at once.
        string path = Application.persistentDataPath + "/Download";
        if (!System.IO.Directory.Exists(path))
        {
            System.IO.Directory.CreateDirectory(path);
        }
        return path;
    }    

    //ifs解压以后的资源存储的目录
    public static string GetDownloadIFSDir()
    {
        // Calls GetDownloadDir first, so the parent folder exists before the IFS subfolder is
        // created.
        string path = GetDownloadDir() + "/IFS";
        if (!System.IO.Directory.Exists(path))
        {
            System.IO.Directory.CreateDirectory(path);
        }
        return path;
    }

    //当前安装的apk的路径
    public static string GetCurrentVersionApkPath()
    {
        string path = Application.dataPath;        
        return path;
    }

    //当前apk资源中的ifs文件
    public static string GetFirstExtractIfsPath()
    {
        // Addresses the common.ifs entry inside the installed package by prefixing the package
        // path and placing the asset path after '?'.
        string path = "apk://"+ Application.dataPath + "?assets/common.ifs";
        return path;
    }

    //当前为整包更新，但是没有第一次解压标记
    //所以在SDK中，先解压assets/common.ifs，校验完成后，再更新updateinfo.ifs
    public static string GetApkApdateFirstExtractConfig()
    {
        string ifsPath = GetFirstExtractIfsPath();           //当前apk资源中的common.ifs路径
        string apkPath = GetCurrentVersionApkPath();         //当前应用apk的路径
        
        // Null until VersionManager.CheckUpdate has read version.txt; String.Format then inserts
        // an empty string.
        string currentVer = VersionManager.Instance.GetLocalVersion();    //本地的version
        // Paths and the version are placed between JSON quotes as they are, so they must contain
        // no quote or backslash. The first_extract block points at the packaged common.ifs and
        // saves the processed file into the IFS folder.
        string configStr = String.Format(
			@"{{
				""m_update_type"":4,
                ""basic_diffupdata"":
                {{
                    ""m_diff_config_save_path"" : ""{0}"",
                    ""m_diff_temp_path"" : ""{0}"",
                    ""m_nMaxDownloadSpeed"" : 10240000,
                    ""m_apk_abspath"" : ""{3}""
                }},
				""first_extract"":
				{{
					""m_ifs_extract_path"":""{0}"",
					""m_ifs_res_save_path"":""{5}"",
					""filelist"":
					[
		 				{{
							""filepath"":""{2}"",
							""filename"":""{4}""
						}}
		 			]
				}},
                ""basic_version"":
                {{
					""m_protocol_version"":9,
                    ""m_retry_count"":10,
					""m_server_url_list"":{6},
                    ""m_app_id"" : 1,
					""m_service_id"":{7},
					""m_retry_interval_ms"":10,
					""m_connect_timeout_ms"":1000,
					""m_update_type"":4,
                    ""m_current_version_str"" : ""{1}""
                }}
            }}",
			GetDownloadDir(),     // 0 apkdiff patch文件及其他临时文件的保存路径
            currentVer,           // 1 当前应用apk的版本号
            ifsPath,              // 2 当前应用apk里的common.ifs文件 apk://包路径?assets/common.ifs
            apkPath,              // 3 当前应用的路径
            "common.ifs",         // 4 加工后的文件名
            GetDownloadIFSDir(),  // 5 加工后的文件的保存路径     
		    TCLSConfig.VerSvr,    // 6 版本号服务器地址
		    TCLSConfig.VerSvrID   // 7 serviceId
		);

        return configStr;
    }

    //非第一次整包更新
    public static string GetApkApdateNotFirstExtractConfig()
    {
        string apkPath = GetCurrentVersionApkPath();    //当前应用apk的路径
        string currentVer = VersionManager.Instance.GetLocalVersion();    //本地的version
        
        // Same settings as the first-extract variant but without the first_extract block, so the
        // packaged common.ifs is not extracted again; the indices shift, and the package path
        // becomes {4}.
        string configStr = String.Format(
			@"{{
				""m_update_type"":4,
                ""basic_diffupdata"":
                {{
                    ""m_diff_config_save_path"" : ""{0}"",
                    ""m_diff_temp_path"" : ""{0}"",
                    ""m_nMaxDownloadSpeed"" : 10240000,
                    ""m_apk_abspath"" : ""{4}""
                }},
                ""basic_version"":
                {{
					""m_protocol_version"":9,
                    ""m_retry_count"":10,
					""m_server_url_list"":{2},
                    ""m_app_id"" : 1,
					""m_service_id"":{3},
					""m_retry_interval_ms"":10,
					""m_connect_timeout_ms"":1000,
					""m_update_type"":4,
                    ""m_current_version_str"" : ""{1}""
                }}
            }}",
			GetDownloadDir(),     // 0 apkdiff patch文件及其他临时文件的保存路径
            currentVer,           // 1 当前应用apk的版本号
            TCLSConfig.VerSvr,    // 2 版本号服务器地址
		    TCLSConfig.VerSvrID,   // 3 serviceId
            apkPath               // 4 当前应用的路径
		);

        return configStr;
    }

    //29:全量差分更新，但是没有第一次解压标记
    //所以在SDK中，管理ifs解压校验完成后，再更新updateinfo.ifs
    public static string GetFullDiffFirstExtractConfig()
    {
        string ifsPath = GetFirstExtractIfsPath();  //当前apk资源中的common.ifs路径
        string currentVer = VersionManager.Instance.GetLocalVersion();    //本地的version
        // Uses update type 5 and adds a full_diff block; here both first_extract paths use the
        // download folder, unlike the type 4 builder, which saves into the IFS folder.
        string configStr = String.Format(
			@"
				{{
					""m_update_type"":5,
					""basic_version"":
					{{
						""m_protocol_version"":9,
	                    ""m_retry_count"":10,
						""m_server_url_list"":{5},
	                    ""m_app_id"" : 1,
						""m_service_id"":{6},
						""m_retry_interval_ms"":10,
						""m_connect_timeout_ms"":1000,
						""m_update_type"":5,
	                    ""m_current_version_str"" : ""{4}""
					}},
					""first_extract"":
					{{
						""m_ifs_extract_path"":""{0}"",
						""m_ifs_res_save_path"":""{0}"",
						""filelist"":
						[
		 					{{
								""filepath"":""{2}"",
								""filename"":""{3}""
							}}
		 				]
					}},
					""full_diff"":
					{{
						""m_ifs_save_path"":""{0}"",
						""m_file_extract_path"":""{1}""
					}}	
				}}",
			GetDownloadDir(),       // 0 patch文件及其他临时文件的保存路径
            GetDownloadIFSDir(),    // 1
            ifsPath,                // 2 当前应用apk里的common.ifs文件
            "common.ifs",           // 3  //下载下来的diff目标文件的文件名
            currentVer,             // 4 当前应用apk的版本号
            TCLSConfig.VerSvr,    // 5 服务器url
		    TCLSConfig.VerSvrID   // 6 serviceId
		);

        return configStr;
    }

    //29:非第一次整包更新    
    public static string GetFullDiffNotFirstExtractConfig()
    {
        string ifsPath = GetFirstExtractIfsPath();  //当前apk资源中的common.ifs路径
        string currentVer = VersionManager.Instance.GetLocalVersion();    //本地的version
        // Keeps full_diff and drops first_extract; the indices shift, so the version is {2}, the
        // server list {3} and the service id {4}.
        string configStr = String.Format(
			@"
				{{
					""m_update_type"":5,
					""basic_version"":
					{{
						""m_protocol_version"":9,
	                    ""m_retry_count"":10,
						""m_server_url_list"":{3},
	                    ""m_app_id"" : 1,
						""m_service_id"":{4},
						""m_retry_interval_ms"":10,
						""m_connect_timeout_ms"":1000,
						""m_update_type"":5,
	                    ""m_current_version_str"" : ""{2}""
					}},
					""full_diff"":
					{{
						""m_ifs_save_path"":""{0}"",
						""m_file_extract_path"":""{1}""
					}}	
				}}",
			GetDownloadDir(),       // 0 patch文件及其他临时文件的保存路径
            GetDownloadIFSDir(),    // 1
            currentVer,             // 2 当前应用apk的版本号
            TCLSConfig.VerSvr,    // 3 服务器url
		    TCLSConfig.VerSvrID   // 4 serviceId
		);

        return configStr;
    }   
}

/// <summary>
/// Lazily created singleton that holds the local version string and the updater run as one of its
/// coroutines.
/// </summary>
public class VersionManager : MonoBehaviour
{
    public string m_LocalVersion;

    private VersionUpdater              m_VerUpdater;

    private static VersionManager _instance = null;
    /// <summary>
    /// On first access, creates a new GameObject carrying this component; _instance is set only
    /// here, so a VersionManager placed in a scene by other means is not picked up.
    /// </summary>
    public static VersionManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("VersionManager");
                _instance = go.AddComponent<VersionManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Loads the version first, so anything the updater coroutine reads through GetLocalVersion
    /// already holds the file contents. Calling again replaces m_VerUpdater and starts another
    /// coroutine without stopping the earlier one.
    /// </summary>
    public void CheckUpdate()
    {
        LoadLocalVersion();
        m_VerUpdater = new VersionUpdater();
        if (m_VerUpdater == null)
        {
            Debug.LogError("VersionManager create VersionUpdater failed!");
            return;
        }
        StartCoroutine(m_VerUpdater.StartApkUpdate());
    }

    private void LoadLocalVersion()
    {
        m_LocalVersion = FileUtils.getInstance().readStreamingFile("version.txt");
    }

    public string GetLocalVersion()
    {
        return m_LocalVersion;
    }
}

/// <summary>
/// Startup screen that drives the version check: it shows download progress, loads the login scene
/// on success or timeout, and offers to quit on errors.
/// </summary>
public class VersionPanel : MonoBehaviour 
{
    public GameObject DownloadPanel;
    public GameObject DownloadProgress;

    public UILabel StageLable;

	// Use this for initialization
	void Start () {
        // Registered before the check starts, so events raised while the update begins are not
        // missed.
        Messenger.AddListener<object, object>("OnVersionUpdate", new Callback<object, object>(OnVersionEvent));
        StartCheckVersion();
	}

    private void StartCheckVersion()
    {
        
        // With no network, the update is never started and no timeout is scheduled; the box's
        // callback quits the app.
        NetworkReachability nrt = Application.internetReachability;
        if (nrt == NetworkReachability.NotReachable)
        {
            MessageBox.ShowBox(string.Empty, "无网络连接，请打开网络后重试", ConfirmQuit, MessageBoxType.OK_BOX, "确定", "取消");
            return;
        }
        // After the update starts, a 5 second Invoke follows; if no GetNewVersion or Error event
        // cancels it, OnConnectTimeOut loads the login scene anyway.
        VersionManager.Instance.CheckUpdate();

        //校验版本
        if (StageLable != null)
        {
            StageLable.text = "正在校验版本...";
        }
        
        //5秒内没有响应超时
        Invoke("OnConnectTimeOut", 5f);
        
    }

    void OnVersionEvent(object eventType, object param1)
    {
        // eventType arrives boxed; unboxing it as int works only when the broadcast value is an
        // int or an enum whose underlying type is int.
        VersionEventDefs eventValue = (VersionEventDefs)(int)eventType;
        if (eventValue == VersionEventDefs.GetNewVersion)
        {
            CancelTimeOut();
        }
        else if (eventValue == VersionEventDefs.Progress)
        {
            // The callback reuses one ProgressInfo object for every progress event, so its fields
            // are read here straight away.
            VersionUpdateCallBack.ProgressInfo info = (VersionUpdateCallBack.ProgressInfo)param1;
            HandleUpdateProgress(info.stage, (uint)info.nowSize, (uint)info.totalSize);
        }
        else if (eventValue == VersionEventDefs.Success)
        {
            LoadLoginScene();
        }
        else if (eventValue == VersionEventDefs.Error)
        {
            // Cancels the timeout so the prompt is not replaced by a scene load; confirming quits
            // the app.
            MessageBox.ShowBox(string.Empty, "版本更新错误，请重新启动", ConfirmQuit, MessageBoxType.OK_BOX, "确定", "取消");
            CancelTimeOut();
        }
    }

    /// <summary>
    /// Does nothing unless all three UI references and the slider and label components exist.
    /// Example: 250 of 1000 bytes gives 0.25, which becomes a slider value of 0.25 and the label
    /// "25%".
    /// </summary>
    void HandleUpdateProgress(int stage, uint nowSize, uint totalSize)
    {
        if (DownloadPanel == null || DownloadProgress == null || StageLable == null)
            return;

        float fProgress = 0.0f;
        // A zero total leaves progress at 0 instead of dividing by zero.
        if (totalSize != 0)
        {
            fProgress = (float)nowSize / totalSize;
        }

        DownloadPanel.SetActive(true);
        UISlider sliderProgress = DownloadProgress.GetComponent<UISlider>();
        UILabel progressLable = DownloadProgress.GetComponentInChildren<UILabel>();
        if (sliderProgress == null || progressLable == null)
            return;

        sliderProgress.value = fProgress;
        progressLable.text = (int)(fProgress * 100) + "%";
        StageLable.text = "正在下载更新包...";
    }

    public void LoadLoginScene()
    {
        // Loads the scene by the name "login", so a scene with that name must be in the build.
        Application.LoadLevelAsync("login");
    }

    void OnConnectTimeOut()
    {
        LoadLoginScene();
    }

    /// <summary>
    /// Cancels by method name, which must match the string passed to Invoke.
    /// </summary>
    void CancelTimeOut()
    {
        CancelInvoke("OnConnectTimeOut");
    }

    void ConfirmQuit(GameObject go)
    {
        Application.Quit();
    }
}

/// <summary>
/// Process-wide state written by the SDK callbacks; VersionUpdateCallBack and DownloadCallBack
/// write the same fields, so each value reflects whichever callback ran last.
/// </summary>
public static class GlobalVariables
{
    public static bool bGetVersion = false;
    public static bool bSuccess = false;
    public static UInt64 progress = 0;
    public static uint uspeed = 0;
    public static uint uErr = 0;
    public static bool bNoticeInstall = false;
    public static string ApkPath;

    /// <summary>
    /// Restores the initial values, except that ApkPath becomes an empty string rather than null.
    /// </summary>
    public static void ResetState()
    {
        uErr = 0;
        bGetVersion = false;
        bSuccess = false;
        progress = 0;
        uspeed = 0;
        bNoticeInstall = false;
        ApkPath = String.Empty;
    }
}

/// <summary>
/// Bridges update SDK callbacks to the game: records state in GlobalVariables and broadcasts
/// "OnVersionUpdate" with a VersionEventDefs value and an optional payload.
/// </summary>
public class VersionUpdateCallBack : IIPSMobileVersionCallBackInterface
{
    public class ProgressInfo
    {
        public int stage;
        public int totalSize;
        public int nowSize;
    };

    /// <summary>
    /// One instance reused for every progress broadcast; a listener that keeps it will see its
    /// values overwritten by the next call.
    /// </summary>
    private ProgressInfo progInfo = new ProgressInfo();

    public Byte OnGetNewVersionInfo(IIPSMobileVersionCallBack.VERSIONINFO newVersionInfo)
    {
        Console.WriteLine("VERUPD VersionUpdateCallBack::OnGetNewVersionInfo:\n");
        Console.WriteLine("VERUPD isAppUpdating:{0}", newVersionInfo.isAppUpdating);
        Console.WriteLine("VERUPD isAppDiffUpdating:{0}", newVersionInfo.isAppDiffUpdating);
        Console.WriteLine("VERUPD isForcedUpdating:{0}", newVersionInfo.isForcedUpdating);
        Console.WriteLine("VERUPD needDownloadSize:{0}", newVersionInfo.needDownloadSize);
        Console.WriteLine("VERUPD newAppVersion.programmeVersion:{0} {1} {2}", newVersionInfo.newAppVersion.programmeVersion.MajorVersion_Number,
            newVersionInfo.newAppVersion.programmeVersion.MinorVersion_Number, newVersionInfo.newAppVersion.programmeVersion.Revision_Number);
        Console.WriteLine("VERUPD newAppVersion.dataVersion:{0}", newVersionInfo.newAppVersion.dataVersion.DataVersion);
        GlobalVariables.bGetVersion = true;
        // Broadcast with a null payload; VersionPanel uses this event to cancel its connect
        // timeout.
        Messenger.Broadcast<object, object>("OnVersionUpdate", VersionEventDefs.GetNewVersion, null);
        return 1;
    }

    public void OnProgress(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, UInt64 totalSize, UInt64 nowSize)
    {

        // The +1 in the divisor keeps a zero total from dividing by zero. Example: 50 of 100 gives
        // 5000/101 = 49, so the value stays below 100 while nowSize does not exceed totalSize;
        // OnSuccess sets 100.
        GlobalVariables.progress = nowSize * 100 / (totalSize + 1);
        progInfo.stage = (int)curVersionStage;
        progInfo.totalSize = (int)totalSize;
        progInfo.nowSize = (int)nowSize;
        Messenger.Broadcast<object, object>("OnVersionUpdate", VersionEventDefs.Progress, progInfo);
    }

    public void OnError(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, uint errorCode)
    {
        GlobalVariables.uErr = errorCode;
        Console.WriteLine("VERUPD stage:{0} err:{1}", curVersionStage, errorCode);
        // Only GlobalVariables.uErr holds the error code; listeners receive a null payload and
        // must read it from there.
        Messenger.Broadcast<object, object>("OnVersionUpdate", VersionEventDefs.Error, null);
    }

    public void OnSuccess()
    {
        GlobalVariables.bSuccess = true;
        GlobalVariables.progress = 100;
        Console.WriteLine("VERUPD VersionUpdateCallBack::OnSuccess");
        Messenger.Broadcast<object, object>("OnVersionUpdate", VersionEventDefs.Success, null);
    }

    public void SaveConfig(UInt32 bufferSize, IntPtr configBuffer)
    {
        Console.WriteLine("VERUPD CTestVersionMgrCB::SaveConfig");            
        Int32 nsize = Convert.ToInt32(bufferSize);
        // Reads nsize bytes from the native buffer as an ANSI string.
        String strout = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(configBuffer, nsize);
    }

    /// <summary>
    /// Records the package path in GlobalVariables; nothing is broadcast, so VersionPanel is not
    /// notified.
    /// </summary>
    public Byte OnNoticeInstallApk(String path)
    {
        Console.WriteLine("VERUPD CTestVersionMgrCB::OnNoticeInstallApk");
        GlobalVariables.bNoticeInstall = true;
        GlobalVariables.ApkPath = path;
        return 1;
    }

    public Byte OnActionMsg(String msg)
    {
        Console.WriteLine("VERUPD CTestVersionMgrCB::OnActionMsg:{0}",msg);
        return 1;
    }


    
}

/// <summary>
/// Download SDK callbacks that only update GlobalVariables and log; unlike VersionUpdateCallBack,
/// they broadcast no events.
/// </summary>
class DownloadCallBack : IIPSMobileDownloadCallbackInterface
{
    public void OnDownloadError(uint taskId, uint errorCode)
    {
        taskId = 1;
        GlobalVariables.uErr = errorCode;
        Console.WriteLine("VERUPD DOWNLOAD OnDownloadError");
    }

    public void OnDownloadSuccess(uint taskId)
    {
        Console.WriteLine("VERUPD DOWNLOAD OnDownloadSuccess");
        taskId = 3;
        GlobalVariables.bSuccess = true;
    }

    public void OnDownloadProgress(uint taskId, IIPSMobile.DataDownloader.DownloadInfo info)
    {
        // Uses the same +1-guarded percentage as VersionUpdateCallBack.OnProgress and writes it to
        // the same shared field.
        GlobalVariables.progress = info.downloadSize * 100 / (info.needDownloadSize + 1);
        Console.WriteLine("VERUPD DOWNLOAD OnDownloadProgress {0}:{1}",info.downloadSize, info.needDownloadSize);
    }
}
