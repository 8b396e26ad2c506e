/*
 * Runs an app-package update and a resource update as Unity coroutines, both through the same
 * IIPSMobile version manager. Each coroutine resets the shared GlobalVariables, picks a config,
 * creates a manager and asks it to check for an update. It then polls the manager once per frame,
 * reacting to GlobalVariables flags, until an error code appears or the process finishes. Finally
 * it shuts the manager down. Both coroutines share the firstExract field, so they should not run
 * at the same time.
 */
using System;
using System.Collections;
using UnityEngine;

public class VersionUpdater
{
    public VersionUpdater()
    {

    }

    /// <summary>
    /// 执行更新任务
    /// </summary>
    /// <returns>The update task.</returns>
    public IEnumerator StartApkUpdate()
    {
        //init global variables state
        GlobalVariables.ResetState();

        //1.create mgr
        IIPSMobile.IIPSMobileVersionCallBackInterface myCallbackImp = new VersionUpdateCallBack();
        IIPSMobile.IIPSMobileVersion factory = new IIPSMobile.IIPSMobileVersion();
        IIPSMobile.IIPSMobileVersionMgrInterface plugin = null;

        //2.set config
        string config = null;
        // When firstExract is true, this run uses the first-extract config and clears the flag, so
        // every later run of either coroutine gets the other config.
        if(firstExract)
        {
            config = VersionFunction.GetApkApdateFirstExtractConfig();
            firstExract = false;
        }
        else
        {
            config = VersionFunction.GetApkApdateNotFirstExtractConfig();
        }

        Console.WriteLine("apk update config:{0}", config);

        // A null manager skips the whole update, but the factory is still cleaned up below.
        plugin = factory.CreateVersionMgr(myCallbackImp, config);

        if (plugin != null)
        {
            //3.start update
            bool isUpdate = plugin.MgrCheckAppUpdate();
            // If the check fails, the manager's last error goes into uErr and the polling loop is
            // never entered.
            if (!isUpdate)
            {
                GlobalVariables.uErr = plugin.MgrGetVersionMgrLastError();
            }
            else
            {
                //4.update process
                while (GlobalVariables.uErr == 0)
                {
                    //4.1 update version
                    if (GlobalVariables.bGetVersion)
                    {
                        // Clearing the flag before advancing means each version notice moves the
                        // manager forward exactly one stage.
                        GlobalVariables.bGetVersion = false;
                        plugin.MgrSetNextStage(true);
                        Console.WriteLine("get new version!");
                    }
                    //4.2 notify install
                    if (GlobalVariables.bSuccess)
                    {
                        // Success is checked before the install notice, so when both flags are set
                        // the loop ends without installing.
                        break;
                    }
                    //4.3 notify install
                    else if (GlobalVariables.bNoticeInstall)
                    {
                        Console.WriteLine("now start install apk");
                        //将安装包文件传入插件，进行安装过程
                        plugin.InstallApk(GlobalVariables.ApkPath);
                        break;
                    }
                    //4.3 update process
                    GlobalVariables.uspeed = plugin.MgrGetActionDownloadSpeed();
                    // Polling happens at most once per frame, because the yield below resumes the
                    // loop on the next frame; the loop exits only on a nonzero uErr or one of the
                    // breaks.
                    plugin.MgrPoll();
                    yield return null;
                }
            }

            Console.WriteLine("apk update completed");
            //5.delete mgr
            plugin.MgrUnitVersionManager();
        }

        // Runs whether or not a manager was created, after MgrUnitVersionManager when one was.
        factory.DeleteVersionMgr();

        yield return null;
    }

    /// <summary>
    /// 执行热更新
    /// </summary>
    /// <returns>The source update task.</returns>
    public IEnumerator StartSourceUpdate()
    {
        //需要在新的协程中重置状态
        GlobalVariables.ResetState();

        //1.create mgr
        IIPSMobile.IIPSMobileVersionCallBackInterface myCallbackImp = new VersionUpdateCallBack();
        IIPSMobile.IIPSMobileVersion factory = new IIPSMobile.IIPSMobileVersion();
        IIPSMobile.IIPSMobileVersionMgrInterface plugin = null;

        //2.config file
        string config = null;
        
        if (firstExract)   
        {
            config = VersionFunction.GetFullDiffFirstExtractConfig();
            firstExract = false;
        }
        else
        {
            config = VersionFunction.GetFullDiffNotFirstExtractConfig();
        }

        Console.WriteLine("source fulldiff config:{0}", config);

        plugin = factory.CreateVersionMgr(myCallbackImp, config);

        if (plugin != null)
        {
            //3.start update
            bool isUpdate = plugin.MgrCheckAppUpdate();
            // Same failure path as the package update, with the error code also logged.
            if (!isUpdate)
            {
                GlobalVariables.uErr = plugin.MgrGetVersionMgrLastError();
                Console.WriteLine("source fulldiff  err {0}", GlobalVariables.uErr);
            }
            else
            {
                //4.update process
                while (GlobalVariables.uErr == 0)
                {
                    //4.1 update version
                    if (GlobalVariables.bGetVersion)
                    {
                        GlobalVariables.bGetVersion = false;
                        plugin.MgrSetNextStage(true);
                    }
                    //4.2 notify install
                    if (GlobalVariables.bSuccess)
                    {
                        // Resource updates have no install step, so success is the only exit other
                        // than an error.
                        break;
                    }
                    //4.3 update process
                    GlobalVariables.uspeed = plugin.MgrGetActionDownloadSpeed();
                    plugin.MgrPoll();
                    yield return null;
                }
            }

            Console.WriteLine("source fulldiff update completed");
            //5.delete mgr
            plugin.MgrUnitVersionManager();
        }

        factory.DeleteVersionMgr();

        yield return null;
    }

    /// <summary>
    /// Shared by both coroutines; a true value is consumed by the first run that sees it.
    /// </summary>
    bool firstExract = false;
}
