/*
 * Connects the game to the SDK: it logs in on startup, turns the Escape or Home key into an SDK
 * exit request, and quits the process when the SDK reports a successful exit.
 */
using UnityEngine;
using com.dataeye.apptutti.supersdk;
using System;

public class PluginsManager : MonoBehaviour, SuperLoginCallback, SuperExitCallback
{
    public static PluginsManager instance = null;
    public static bool canDisplayAd = false;

    void Awake()
    {
        instance = this;
        // Kept across scene loads; login and exit both pass this object's name to the SDK.
        DontDestroyOnLoad(this);
        SuperSDK.getInstance().login(transform.name);
        SuperSDK.getInstance().share();
    }

    void Update()
    {
        // Checked every frame, so each key press sends a new exit request.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            SuperSDK.getInstance().exit(transform.name);
        }
    }

    public void onCancel(string reason)
    {
        Debug.Log("login cancel: " + reason);
    }

    public void onComplete(string accountInfo)
    {
        Debug.Log("login success: " + accountInfo);
    }

    public void onError(string reason)
    {
        Debug.Log("login error: " + reason);
    }
    /// <summary>
    /// 退出游戏失败或取消回调
    /// </summary>
    /// <param name="message">失败或取消的信息</param>
    public void onExitCancel(string message)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// 退出游戏成功回调
    /// </summary>
    /// <param name="message">返回退出是否成功或返回的信息</param>
    public void onExitComplete(string message)
    {
        // Only the message "0" quits; Application.Quit is followed by killing the current process.
        if (message.Equals("0"))
        {
            Application.Quit();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        else
        {
            Debug.Log("exit");
        }
    }
}
