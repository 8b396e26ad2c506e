// Stand-in for the IIPSMobile version-update SDK: the version check always finds that no update is needed.
using System;

namespace IIPSMobile
{
    public class IIPSMobileVersionCallBack
    {
        public enum VERSIONSTAGE
        {
            VS_Start = 0
        }

        public struct PROGRAMMEVERSION
        {
            public ushort MajorVersion_Number;
            public ushort MinorVersion_Number;
            public ushort Revision_Number;
        }

        public struct DATAVERSION
        {
            public ushort DataVersion;
        }

        public struct APPVERSION
        {
            public PROGRAMMEVERSION programmeVersion;
            public DATAVERSION dataVersion;
        }

        public struct VERSIONINFO
        {
            public byte isAppUpdating;
            public byte isAppDiffUpdating;
            public byte isForcedUpdating;
            public APPVERSION newAppVersion;
            public ulong needDownloadSize;
        }
    }

    public interface IIPSMobileVersionCallBackInterface
    {
        byte OnGetNewVersionInfo(IIPSMobileVersionCallBack.VERSIONINFO newVersionInfo);

        void OnProgress(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, ulong totalSize, ulong nowSize);

        void OnError(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, uint errorCode);

        void OnSuccess();

        void SaveConfig(uint bufferSize, IntPtr configBuffer);

        byte OnNoticeInstallApk(string path);

        byte OnActionMsg(string msg);
    }

    public class DataDownloader
    {
        public struct DownloadInfo
        {
            public ulong downloadSize;
            public ulong needDownloadSize;
        }
    }

    public interface IIPSMobileDownloadCallbackInterface
    {
        void OnDownloadError(uint taskId, uint errorCode);

        void OnDownloadSuccess(uint taskId);

        void OnDownloadProgress(uint taskId, DataDownloader.DownloadInfo info);
    }

    public interface IIPSMobileVersionMgrInterface
    {
        bool MgrCheckAppUpdate();

        bool MgrPoll();

        bool MgrSetNextStage(bool goOn);

        uint MgrGetVersionMgrLastError();

        uint MgrGetActionDownloadSpeed();

        bool MgrUnitVersionManager();

        bool InstallApk(string path);
    }

    public class IIPSMobileVersion
    {
        private IIPSMobileVersionMgrInterface mgr;

        public IIPSMobileVersionMgrInterface CreateVersionMgr(IIPSMobileVersionCallBackInterface callBack, string config)
        {
            mgr = new NoUpdateVersionMgr(callBack);
            return mgr;
        }

        public void DeleteVersionMgr()
        {
            mgr = null;
        }

        /// <summary>
        /// After MgrCheckAppUpdate, the first MgrPoll reports a new-version info saying nothing is to
        /// be updated (no download, no app update); once the game moves on with MgrSetNextStage(true),
        /// the next MgrPoll reports OnSuccess.
        /// </summary>
        private sealed class NoUpdateVersionMgr : IIPSMobileVersionMgrInterface
        {
            private readonly IIPSMobileVersionCallBackInterface callBack;
            private int stage; // 0 idle, 1 checking, 2 waiting for the next stage, 3 finishing, 4 done

            public NoUpdateVersionMgr(IIPSMobileVersionCallBackInterface callBack)
            {
                this.callBack = callBack;
            }

            public bool MgrCheckAppUpdate()
            {
                stage = 1;
                return true;
            }

            public bool MgrPoll()
            {
                if (stage == 1)
                {
                    stage = 2;
                    callBack.OnGetNewVersionInfo(new IIPSMobileVersionCallBack.VERSIONINFO());
                }
                else if (stage == 3)
                {
                    stage = 4;
                    callBack.OnSuccess();
                }
                return true;
            }

            public bool MgrSetNextStage(bool goOn)
            {
                if (stage == 2 && goOn)
                {
                    stage = 3;
                }
                return true;
            }

            public uint MgrGetVersionMgrLastError() => 0;

            public uint MgrGetActionDownloadSpeed() => 0;

            public bool MgrUnitVersionManager()
            {
                stage = 0;
                return true;
            }

            public bool InstallApk(string path) => false;
        }
    }
}
